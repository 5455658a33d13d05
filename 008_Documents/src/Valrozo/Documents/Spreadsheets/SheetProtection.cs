/*
 * Holds a sheet's protection settings as nullable fields: action flags plus the Password,
 * HashValue, SaltValue, AlgorithmName and SpinCount values. Nothing computes one of these from
 * another, so setting Password leaves HashValue and SaltValue untouched, and the caller must fill
 * each one. No setter validates or normalizes its input.
 */
using System.Web;
using Valrozo.Documents;

namespace Valrozo.Documents.Spreadsheets {
    public class SheetProtection {
        /// <summary>
        /// String fields are stored exactly as given, with no trimming, encoding or format check.
        /// </summary>
        private string _algorithmName;
        /// <summary>
        /// Each bool? flag has three states: null when never set, or an explicit true or false.
        /// </summary>
        private bool? _autoFilter;
        private bool? _deleteColumns;
        private bool? _deleteRows;
        private bool? _formatCells;
        private bool? _formatColumns;
        private bool? _formatRows;
        private string _hashValue;
        private bool? _insertColumns;
        private bool? _insertHyperlinks;
        private bool? _insertRows;
        private bool? _objects;
        /// <summary>
        /// Held as plain text in memory for as long as this object lives; no member here hashes or
        /// clears it.
        /// </summary>
        private string _password;
        private bool? _pivotTables;
        private string _saltValue;
        private bool? _scenarios;
        private bool? _selectLockedCells;
        private bool? _selectUnlockedCells;
        /// <summary>
        /// Stored independently of the per-action flags around it, so setting it changes none of
        /// them.
        /// </summary>
        private bool? _sheet;
        private bool? _sort;
        /// <summary>
        /// Any int is accepted, including zero or negative values, since the setter checks no
        /// range.
        /// </summary>
        private int? _spinCount;
        
        public string AlgorithmName {
            get { return _algorithmName; }
            set { _algorithmName = value; }
        }

        public bool? AutoFilter {
            get { return _autoFilter; }
            set { _autoFilter = value; }
        }

        public bool? DeleteColumns {
            get { return _deleteColumns; }
            set { _deleteColumns = value; }
        }
        
        public bool? DeleteRows {
            get { return _deleteRows; }
            set { _deleteRows = value; }
        }

        public bool? FormatCells {
            get { return _formatCells; }
            set { _formatCells = value; }
        }

        public bool? FormatColumns {
            get { return _formatColumns; }
            set { _formatColumns = value; }
        }

        public bool? FormatRows {
            get { return _formatRows; }
            set { _formatRows = value; }
        }

        /// <summary>
        /// Not checked against Password, SaltValue or AlgorithmName, so a mismatch is stored
        /// without error.
        /// </summary>
        public string HashValue {
            get { return _hashValue; }
            set { _hashValue = value; }
        }

        public bool? InsertColumns {
            get { return _insertColumns; }
            set { _insertColumns = value; }
        }

        public bool? InsertHyperlinks {
            get { return _insertHyperlinks; }
            set { _insertHyperlinks = value; }
        }

        public bool? InsertRows {
            get { return _insertRows; }
            set { _insertRows = value; }
        }

        public bool? Objects {
            get { return _objects; }
            set { _objects = value; }
        }

        /// <summary>
        /// Reading returns the same text that was assigned, with no masking.
        /// </summary>
        public string Password {
            get { return _password; }
            set { _password = value; }
        }
        
        public bool? PivotTables {
            get { return _pivotTables; }
            set { _pivotTables = value; }
        }

        public string SaltValue {
            get { return _saltValue; }
            set { _saltValue = value; }
        }

        public bool? Scenarios {
            get { return _scenarios; }
            set { _scenarios = value; }
        }

        public bool? SelectLockedCells {
            get { return _selectLockedCells; }
            set { _selectLockedCells = value; }
        }

        public bool? SelectUnlockedCells {
            get { return _selectUnlockedCells; }
            set { _selectUnlockedCells = value; }
        }

        public bool? Sheet {
            get { return _sheet; }
            set { _sheet = value; }
        }

        public bool? Sort {
            get { return _sort; }
            set { _sort = value; }
        }

        public int? SpinCount {
            get { return _spinCount; }
            set { _spinCount = value; }
        }
    }
}
