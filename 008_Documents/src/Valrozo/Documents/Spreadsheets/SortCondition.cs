/*
 * Holds one sort rule as independent nullable values with no checks or defaults, leaving the
 * reading code to decide which fields apply.
 */
using System.Web;
using Valrozo.Documents;

namespace Valrozo.Documents.Spreadsheets {
    public class SortCondition {
        private string _customList;
        /// <summary>
        /// Null means the direction was never set, which is distinct from an explicit false.
        /// </summary>
        private bool? _descending;
        /// <summary>
        /// FormatId and IconId accept any int, including negative values.
        /// </summary>
        private int? _formatId;
        private int? _iconId;
        private IconSetType? _iconSet;
        /// <summary>
        /// Kept as raw text; nothing here parses it or checks it against SortState.Reference.
        /// </summary>
        private string _reference;
        private SortByType? _sortBy;

        public string CustomList {
            get { return _customList; }
            set { _customList = value; }
        }

        public bool? Descending {
            get { return _descending; }
            set { _descending = value; }
        }

        public int? FormatId {
            get { return _formatId; }
            set { _formatId = value; }
        }

        public int? IconId {
            get { return _iconId; }
            set { _iconId = value; }
        }

        public IconSetType? IconSet {
            get { return _iconSet; }
            set { _iconSet = value; }
        }
        
        public string Reference {
            get { return _reference; }
            set { _reference = value; }
        }

        public SortByType? SortBy {
            get { return _sortBy; }
            set { _sortBy = value; }
        }
    }
}
