using Selection2 = Valrozo.Documents.Spreadsheets.SheetSelection;
using System;

namespace Valrozo.Documents.Spreadsheets
{
    /// <summary>
    /// Represents the worksheet options.
    /// </summary>
    internal class WorksheetOptions
    {
        /// <summary>
        /// The zoom scale.
        /// </summary>
        private uint? _zoomScale;
        /// <summary>
        /// The show grid lines flag.
        /// </summary>
        private bool? _showGridLines;
        /// <summary>
        /// The show row column headers flag.
        /// </summary>
        private bool? _showRowColHeaders;
        /// <summary>
        /// The show formulas flag.
        /// </summary>
        private bool? _showFormulas;
        /// <summary>
        /// The view identifier.
        /// </summary>
        private Guid? _viewId;
        /// <summary>
        /// The show ruler flag.
        /// </summary>
        private bool? _showRuler;
        /// <summary>
        /// The show zeros flag.
        /// </summary>
        private bool? _showZeros;
        /// <summary>
        /// The right to left flag.
        /// </summary>
        private bool? _rightToLeft;
        /// <summary>
        /// The tab selected flag.
        /// </summary>
        private bool? _tabSelected;
        /// <summary>
        /// The zoom scale normal.
        /// </summary>
        private uint? _zoomScaleNormal;
        /// <summary>
        /// The show outline symbols flag.
        /// </summary>
        private bool? _showOutlineSymbols;
        /// <summary>
        /// The show white space flag.
        /// </summary>
        private bool? _showWhiteSpace;
        /// <summary>
        /// The show page breaks flag.
        /// </summary>
        private bool? _showPageBreaks;
        /// <summary>
        /// The show guides flag.
        /// </summary>
        private bool? _showGuides;
        /// <summary>
        /// The protected flag.
        /// </summary>
        private bool? _protected;
        /// <summary>
        /// The published flag.
        /// </summary>
        private bool? _published;
        /// <summary>
        /// The sheet state.
        /// </summary>
        private SheetStateType? _sheetState;
        /// <summary>
        /// The sheet name.
        /// </summary>
        private string _sheetName;
        /// <summary>
        /// The view mode.
        /// </summary>
        private SheetViewType? _viewMode;
        /// <summary>
        /// The visible flag.
        /// </summary>
        private bool? _visible;
        /// <summary>
        /// The frozen pane.
        /// </summary>
        private Pane _frozenPane;
        /// <summary>
        /// The selection.
        /// </summary>
        private Selection2 _selection;
        /// <summary>
        /// The row breaks.
        /// </summary>
        private PageBreaks _rowBreaks;
        /// <summary>
        /// The column breaks.
        /// </summary>
        private PageBreaks _columnBreaks;
        /// <summary>
        /// The page margins.
        /// </summary>
        private PageMargins _margins;
        /// <summary>
        /// The print options.
        /// </summary>
        private PrintOptions _printSettings;
        /// <summary>
        /// The page setup
        /// </summary>
        private PageSetup _pageLayout;
        /// <summary>
        /// The header footer
        /// </summary>
        private HeaderFooter _headerAndFooter;
        /// <summary>
        /// The auto filter.
        /// </summary>
        private AutoFilter _autoFilter;
        /// <summary>
        /// Gets or sets the zoom scale.
        /// </summary>
        /// <value>The zoom scale.</value>
        // Every property of this class is nullable; null means the setting was never given,
        // which is distinct from false or zero, so callers must not treat a missing value as
        // off.
        public uint? ZoomScale()
        {
            return _zoomScale;
        }

        // The setter stores any value without a range check, so a zoom of zero or any large
        // unsigned value is kept exactly as given.
        public void SetZoomScale(uint? value)
        {
            _zoomScale = value;
        }
        /// <summary>
        /// Gets or sets the show grid lines flag.
        /// </summary>
        /// <value>The show grid lines flag.</value>
        public bool? ShowGridLines()
        {
            return _showGridLines;
        }

        // A null here leaves grid line display undecided rather than hidden; only an explicit
        // false records that grid lines are switched off.
        public void SetShowGridLines(bool? value)
        {
            _showGridLines = value;
        }
        /// <summary>
        /// Gets or sets the show row column headers flag.
        /// </summary>
        /// <value>The show row column headers flag.</value>
        public bool? ShowRowColHeaders()
        {
            return _showRowColHeaders;
        }

        public void SetShowRowColHeaders(bool? value)
        {
            _showRowColHeaders = value;
        }
        /// <summary>
        /// Gets or sets the show formulas flag.
        /// </summary>
        /// <value>The show formulas flag.</value>
        public bool? ShowFormulas()
        {
            return _showFormulas;
        }

        public void SetShowFormulas(bool? value)
        {
            _showFormulas = value;
        }
        /// <summary>
        /// Gets or sets the view id.
        /// </summary>
        /// <value>The view id.</value>
        // Guid? keeps a missing view identifier apart from Guid.Empty, so an all-zero
        // identifier and no identifier are two different states.
        public Guid? ViewId()
        {
            return _viewId;
        }

        public void SetViewId(Guid? value)
        {
            _viewId = value;
        }
        /// <summary>
        /// Gets or sets the show ruler flag.
        /// </summary>
        /// <value>The show ruler flag.</value>
        public bool? ShowRuler()
        {
            return _showRuler;
        }

        public void SetShowRuler(bool? value)
        {
            _showRuler = value;
        }
        /// <summary>
        /// Gets or sets the show zeros flag.
        /// </summary>
        /// <value>The show zeros flag.</value>
        public bool? ShowZeros()
        {
            return _showZeros;
        }

        public void SetShowZeros(bool? value)
        {
            _showZeros = value;
        }
        /// <summary>
        /// Gets or sets the right to left flag.
        /// </summary>
        /// <value>The right to left flag.</value>
        public bool? RightToLeft()
        {
            return _rightToLeft;
        }

        public void SetRightToLeft(bool? value)
        {
            _rightToLeft = value;
        }
        /// <summary>
        /// Gets or sets the tab selected flag.
        /// </summary>
        /// <value>The tab selected flag.</value>
        public bool? TabSelected()
        {
            return _tabSelected;
        }

        public void SetTabSelected(bool? value)
        {
            _tabSelected = value;
        }
        /// <summary>
        /// Gets or sets the zoom scale normal.
        /// </summary>
        /// <value>The zoom scale normal.</value>
        // This is stored apart from ZoomScale, and neither setter reads or changes the other,
        // so setting one leaves the other as it was.
        public uint? ZoomScaleNormal()
        {
            return _zoomScaleNormal;
        }

        public void SetZoomScaleNormal(uint? value)
        {
            _zoomScaleNormal = value;
        }
        /// <summary>
        /// Gets or sets the show outline symbols flag.
        /// </summary>
        /// <value>The show outline symbols.</value>
        public bool? ShowOutlineSymbols()
        {
            return _showOutlineSymbols;
        }

        public void SetShowOutlineSymbols(bool? value)
        {
            _showOutlineSymbols = value;
        }
        /// <summary>
        /// Gets or sets the show white space flag.
        /// </summary>
        /// <value>The show white space flag.</value>
        public bool? ShowWhiteSpace()
        {
            return _showWhiteSpace;
        }

        public void SetShowWhiteSpace(bool? value)
        {
            _showWhiteSpace = value;
        }
        /// <summary>
        /// Gets or sets the show page breaks flag.
        /// </summary>
        /// <value>The show page breaks flag.</value>
        public bool? ShowPageBreaks()
        {
            return _showPageBreaks;
        }

        public void SetShowPageBreaks(bool? value)
        {
            _showPageBreaks = value;
        }
        /// <summary>
        /// Gets or sets the show guides flag.
        /// </summary>
        /// <value>The show guides flag.</value>
        public bool? ShowGuides()
        {
            return _showGuides;
        }

        public void SetShowGuides(bool? value)
        {
            _showGuides = value;
        }
        /// <summary>
        /// Gets or sets the protected flag.
        /// </summary>
        /// <value>The protected flag.</value>
        // Storing this flag has no effect on the other settings here; nothing in this class
        // ties it to Published or Visible.
        public bool? Protected()
        {
            return _protected;
        }

        public void SetProtected(bool? value)
        {
            _protected = value;
        }
        /// <summary>
        /// Gets or sets the published flag.
        /// </summary>
        /// <value>The published flag.</value>
        public bool? Published()
        {
            return _published;
        }

        public void SetPublished(bool? value)
        {
            _published = value;
        }
        /// <summary>
        /// Gets or sets the state of the sheet.
        /// </summary>
        /// <value>The state of the sheet.</value>
        // SheetState and Visible are two separate fields and are never kept in step by this
        // class, so a caller may set values that disagree.
        public SheetStateType? SheetState()
        {
            return _sheetState;
        }

        public void SetSheetState(SheetStateType? value)
        {
            _sheetState = value;
        }
        /// <summary>
        /// Gets or sets the sheet name.
        /// </summary>
        /// <value>The sheet name.</value>
        public string SheetName()
        {
            return _sheetName;
        }

        // The name is stored as given, with no trimming, length limit or duplicate check, and
        // null is accepted.
        public void SetSheetName(string value)
        {
            _sheetName = value;
        }
        /// <summary>
        /// Gets or sets the view mode.
        /// </summary>
        /// <value>The view mode.</value>
        public SheetViewType? ViewMode()
        {
            return _viewMode;
        }

        public void SetViewMode(SheetViewType? value)
        {
            _viewMode = value;
        }
        /// <summary>
        /// Gets or sets the visible flag.
        /// </summary>
        /// <value>The visible flag.</value>
        public bool? Visible()
        {
            return _visible;
        }

        // Like the other flags, null leaves visibility unspecified rather than hidden.
        public void SetVisible(bool? value)
        {
            _visible = value;
        }
        /// <summary>
        /// Gets or sets the frozen pane.
        /// </summary>
        /// <value>The frozen pane.</value>
        // Reference-typed settings are held by reference, so changing the assigned object
        // later also changes what this holder returns.
        public Pane FrozenPane()
        {
            return _frozenPane;
        }

        public void SetFrozenPane(Pane value)
        {
            _frozenPane = value;
        }
        /// <summary>
        /// Gets or sets the selection.
        /// </summary>
        /// <value>The selection.</value>
        public Selection2 Selection()
        {
            return _selection;
        }

        public void SetSelection(Selection2 value)
        {
            _selection = value;
        }
        /// <summary>
        /// Gets or sets the row breaks.
        /// </summary>
        /// <value>The row breaks.</value>
        // Row and column breaks are separate fields of the same type; storing one object in
        // both makes later changes show in both.
        public PageBreaks RowBreaks()
        {
            return _rowBreaks;
        }

        public void SetRowBreaks(PageBreaks value)
        {
            _rowBreaks = value;
        }
        /// <summary>
        /// Gets or sets the column breaks.
        /// </summary>
        /// <value>The column breaks.</value>
        public PageBreaks ColumnBreaks()
        {
            return _columnBreaks;
        }

        public void SetColumnBreaks(PageBreaks value)
        {
            _columnBreaks = value;
        }
        /// <summary>
        /// Gets or sets the page margins.
        /// </summary>
        /// <value>The page margins.</value>
        public PageMargins Margins
        {
            // This and the print, page setup and header footer settings may each be null when not
            // given, so readers must check before use.
            get
            {
                return _margins;
            }
            set
            {
                _margins = value;
            }
        }
        /// <summary>
        /// Gets or sets the print options.
        /// </summary>
        /// <value>The print options.</value>
        public PrintOptions PrintSettings()
        {
            return _printSettings;
        }

        public void SetPrintSettings(PrintOptions value)
        {
            _printSettings = value;
        }
        /// <summary>
        /// Gets or sets the page setup.
        /// </summary>
        /// <value>The page setup.</value>
        public PageSetup PageLayout
        {
            get
            {
                return _pageLayout;
            }
            set
            {
                _pageLayout = value;
            }
        }
        /// <summary>
        /// Gets or sets the header footer.
        /// </summary>
        /// <value>The header footer.</value>
        public HeaderFooter HeaderAndFooter()
        {
            return _headerAndFooter;
        }

        public void SetHeaderAndFooter(HeaderFooter value)
        {
            _headerAndFooter = value;
        }
        /// <summary>
        /// Gets or sets the auto filter.
        /// </summary>
        /// <value>The auto filter.</value>
        // A null auto filter means none was given; this class never creates one.
        public AutoFilter AutoFilter()
        {
            return _autoFilter;
        }

        public void SetAutoFilter(AutoFilter value)
        {
            _autoFilter = value;
        }
    }
}
