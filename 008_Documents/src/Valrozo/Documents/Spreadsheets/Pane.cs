/*
 * Stores a sheet pane's split and position settings as independent nullable values, with no
 * checks, defaults or change notification.
 */
using System.Web;
using Valrozo.Documents;

namespace Valrozo.Documents.Spreadsheets {
    public class Pane {
        private PaneType? _activePane;
        /// <summary>
        /// Split amounts are doubles, so fractional values are kept as given; null means no split
        /// value was assigned.
        /// </summary>
        private double? _horizontalSplit;
        private PaneStateType? _state;
        /// <summary>
        /// Held as a plain string; nothing here parses it or checks it as a cell address.
        /// </summary>
        private string _topLeftCell;
        private double? _verticalSplit;

        public PaneType? ActivePane {
            get { return _activePane; }
            set { _activePane = value; }
        }

        public double? HorizontalSplit {
            get { return _horizontalSplit; }
            set { _horizontalSplit = value; }
        }
        
        public PaneStateType? State {
            get { return _state; }
            set { _state = value; }
        }
        
        public string TopLeftCell {
            get { return _topLeftCell; }
            set { _topLeftCell = value; }
        }

        public double? VerticalSplit {
            get { return _verticalSplit; }
            set { _verticalSplit = value; }
        }
    }
}
