/*
 * Holds a sheet's page and printing settings as a plain bag of nullable values with no logic of
 * its own. Every field starts as null and stays null until a caller assigns it, so readers can
 * tell a value that was never set from a false or zero one. No setter validates, clamps or reports
 * a change, and whatever is stored is read back unchanged.
 */
using System.Web;
using Valrozo.Documents;

namespace Valrozo.Documents.Spreadsheets {
    public class PageSetup {
        /// <summary>
        /// Each nullable field below is null by default, because no constructor fills any of them.
        /// </summary>
        private bool? _blackAndWhite;
        private CellCommentsType? _cellComments;
        /// <summary>
        /// Count fields such as this one accept any int, including zero or negative values, since
        /// no setter checks a range.
        /// </summary>
        private int? _copies;
        private bool? _draft;
        private PrintErrorType? _errors;
        private int? _firstPageNumber;
        /// <summary>
        /// FitToHeight and FitToWidth are stored independently of Scale, so setting one leaves the
        /// others as they were.
        /// </summary>
        private int? _fitToHeight;
        private int? _fitToWidth;
        private int? _horizontalDpi;
        /// <summary>
        /// This is a reference type, so it can be null without a nullable wrapper, and it is
        /// reachable only through the internal Id property below.
        /// </summary>
        private string _id;
        private OrientationType? _orientation;
        private PageOrderType? _pageOrder;
        private int? _paperSize;
        private int? _scale;
        private bool? _useFirstPageNumber;
        private bool? _usePrinterDefaults;
        private int? _verticalDpi;
        
        public bool? BlackAndWhite {
            get { return _blackAndWhite; }
            set { _blackAndWhite = value; }
        }

        public CellCommentsType? CellComments {
            get { return _cellComments; }
            set { _cellComments = value; }
        }

        public int? Copies {
            get { return _copies; }
            set { _copies = value; }
        }

        public bool? Draft {
            get { return _draft; }
            set { _draft = value; }
        }
        
        public PrintErrorType? Errors {
            get { return _errors; }
            set { _errors = value; }
        }

        public int? FirstPageNumber {
            get { return _firstPageNumber; }
            set { _firstPageNumber = value; }
        }

        public int? FitToHeight {
            get { return _fitToHeight; }
            set { _fitToHeight = value; }
        }
        
        public int? FitToWidth {
            get { return _fitToWidth; }
            set { _fitToWidth = value; }
        }
        
        public int? HorizontalDpi {
            get { return _horizontalDpi; }
            set { _horizontalDpi = value; }
        }

        /// <summary>
        /// Because this property is internal, only code in the same assembly can read or assign the
        /// id; public callers see the other settings but not this one.
        /// </summary>
        internal string Id {
            get { return _id; }
            set { _id = value; }
        }

        public OrientationType? Orientation {
            get { return _orientation; }
            set { _orientation = value; }
        }

        public PageOrderType? PageOrder {
            get { return _pageOrder; }
            set { _pageOrder = value; }
        }
        
        public int? PaperSize {
            get { return _paperSize; }
            set { _paperSize = value; }
        }

        public int? Scale {
            get { return _scale; }
            set { _scale = value; }
        }
        
        public bool? UseFirstPageNumber {
            get { return _useFirstPageNumber; }
            set { _useFirstPageNumber = value; }
        }

        public bool? UsePrinterDefaults {
            get { return _usePrinterDefaults; }
            set { _usePrinterDefaults = value; }
        }
        
        public int? VerticalDpi {
            get { return _verticalDpi; }
            set { _verticalDpi = value; }
        }
    }
}
