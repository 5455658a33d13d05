/*
 * Holds a sort's settings and a single SortCondition, all as nullable values with no validation.
 */
using System.Web;
using Valrozo.Documents;

namespace Valrozo.Documents.Spreadsheets {
    public class SortState {
        private bool? _caseSensitive;
        private bool? _columnSort;
        /// <summary>
        /// Kept as plain text, separate from the condition's own Reference.
        /// </summary>
        private string _reference;
        private SortMethodType? _sortMethod;

        /// <summary>
        /// This holds one condition, not a list, so assigning a new one replaces it; it stays null
        /// until set.
        /// </summary>
        private SortCondition _sortCondition;

        public bool? CaseSensitive {
            get { return _caseSensitive; }
            set { _caseSensitive = value; }
        }

        public bool? ColumnSort {
            get { return _columnSort; }
            set { _columnSort = value; }
        }
        
        public string Reference {
            get { return _reference; }
            set { _reference = value; }
        }

        public SortMethodType? SortMethod {
            get { return _sortMethod; }
            set { _sortMethod = value; }
        }
        
        public SortCondition SortCondition {
            get { return _sortCondition; }
            set { _sortCondition = value; }
        }
    }
}
