/*
 * Holds one view of a sheet: display switches, zoom levels and the top-left cell as nullable
 * values, plus an optional Pane and a list of SheetSelection items. Only the selection list is
 * created by the constructor, and the pane stays null until it is assigned. Both are exposed by
 * reference, so a caller that edits the returned list or pane changes this view directly. The
 * Selections setter can replace the list, including with null.
 */
using System.Collections.Generic;
using System.Web;
using Valrozo.Documents;

namespace Valrozo.Documents.Spreadsheets {
    public class SheetView {
        /// <summary>
        /// Reachable only through the internal ColorId property, so public callers cannot read or
        /// set it.
        /// </summary>
        private int? _colorId;
        private bool? _defaultGridColor;
        private bool? _rightToLeft;
        private bool? _showFormulas;
        private bool? _showGridLines;
        private bool? _showOutlineSymbols;
        private bool? _showRowColHeaders;
        private bool? _showRuler;
        private bool? _showWhiteSpace;
        private bool? _showZeros;
        private bool? _tabSelected;
        private string _topLeftCell;
        private SheetViewType? _view;
        private bool? _windowProtection;
        private int? _workbookViewId;
        /// <summary>
        /// The four zoom fields are independent: setting ZoomScale does not copy into
        /// ZoomScaleNormal or the layout-view scales, and no range is checked.
        /// </summary>
        private int? _zoomScale;
        private int? _zoomScaleNormal;
        private int? _zoomScalePageLayoutView;
        private int? _zoomScaleSheetLayoutView;

        /// <summary>
        /// Null by default, and nothing creates a pane on demand, so readers must check for null.
        /// </summary>
        private Pane _pane;
        /// <summary>
        /// Created empty in the constructor, so a new view's Selections can be read and appended to
        /// without a null check.
        /// </summary>
        private List<SheetSelection> _selections;

        public SheetView() {
            this._selections = new List<SheetSelection>();
        }

        internal int? ColorId {
            get { return _colorId; }
            set { _colorId = value; }
        }

        public bool? DefaultGridColor {
            get { return _defaultGridColor; }
            set { _defaultGridColor = value; }
        }

        public bool? RightToLeft {
            get { return _rightToLeft; }
            set { _rightToLeft = value; }
        }
        
        public bool? ShowFormulas {
            get { return _showFormulas; }
            set { _showFormulas = value; }
        }
        
        public bool? ShowGridLines {
            get { return _showGridLines; }
            set { _showGridLines = value; }
        }
        
        public bool? ShowOutlineSymbols {
            get { return _showOutlineSymbols; }
            set { _showOutlineSymbols = value; }
        }
        
        public bool? ShowRowColHeaders {
            get { return _showRowColHeaders; }
            set { _showRowColHeaders = value; }
        }
        
        public bool? ShowRuler {
            get { return _showRuler; }
            set { _showRuler = value; }
        }
        
        public bool? ShowWhiteSpace {
            get { return _showWhiteSpace; }
            set { _showWhiteSpace = value; }
        }
        
        public bool? ShowZeros {
            get { return _showZeros; }
            set { _showZeros = value; }
        }
        
        public bool? TabSelected {
            get { return _tabSelected; }
            set { _tabSelected = value; }
        }
        
        /// <summary>
        /// Separate from Pane.TopLeftCell; the two are not kept in step.
        /// </summary>
        public string TopLeftCell {
            get { return _topLeftCell; }
            set { _topLeftCell = value; }
        }
        
        public SheetViewType? View {
            get { return _view; }
            set { _view = value; }
        }
        
        public bool? WindowProtection {
            get { return _windowProtection; }
            set { _windowProtection = value; }
        }
        
        /// <summary>
        /// Any int is stored as given; nothing checks it against a workbook view.
        /// </summary>
        public int? WorkbookViewId {
            get { return _workbookViewId; }
            set { _workbookViewId = value; }
        }

        public int? ZoomScale {
            get { return _zoomScale; }
            set { _zoomScale = value; }
        }

        public int? ZoomScaleNormal {
            get { return _zoomScaleNormal; }
            set { _zoomScaleNormal = value; }
        }

        public int? ZoomScalePageLayoutView {
            get { return _zoomScalePageLayoutView; }
            set { _zoomScalePageLayoutView = value; }
        }

        public int? ZoomScaleSheetLayoutView {
            get { return _zoomScaleSheetLayoutView; }
            set { _zoomScaleSheetLayoutView = value; }
        }

        public Pane Pane {
            get { return this._pane; }
            set { this._pane = value; }
        }

        /// <summary>
        /// Both getter and setter are internal; assigning null replaces the list created by the
        /// constructor, after which Selections returns null.
        /// </summary>
        internal List<SheetSelection> Selections {
            get { return this._selections; }
            set { this._selections = value; }
        }
    }
}
