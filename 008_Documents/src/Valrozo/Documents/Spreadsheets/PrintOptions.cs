/*
 * Holds a sheet's print switches as five independent nullable flags with no logic, defaults or
 * change notification.
 */
using System.Web;
using Valrozo.Documents;

namespace Valrozo.Documents.Spreadsheets {
    public class PrintOptions {
        /// <summary>
        /// Null means the flag was never assigned, which is distinct from false.
        /// </summary>
        private bool? _gridLines;
        /// <summary>
        /// Stored separately from GridLines; nothing here keeps the two in step, so each must be
        /// assigned on its own.
        /// </summary>
        private bool? _gridLinesSet;
        private bool? _headings;
        private bool? _horizontalCentered;
        private bool? _verticalCentered;

        public bool? GridLines {
            get { return _gridLines; }
            set { _gridLines = value; }
        }
        
        public bool? GridLinesSet {
            get { return _gridLinesSet; }
            set { _gridLinesSet = value; }
        }
        
        public bool? Headings {
            get { return _headings; }
            set { _headings = value; }
        }
        
        public bool? HorizontalCentered {
            get { return _horizontalCentered; }
            set { _horizontalCentered = value; }
        }
        
        public bool? VerticalCentered {
            get { return _verticalCentered; }
            set { _verticalCentered = value; }
        }
    }
}
