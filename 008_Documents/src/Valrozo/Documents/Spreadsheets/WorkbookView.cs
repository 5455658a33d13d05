/*
 * Holds the optional settings of one workbook view: active tab and first sheet numbers, tab ratio,
 * window position and size, visibility, minimized state, scroll bar and sheet tab display, and
 * auto-filter date grouping. Every property is nullable and is a plain store with no checks or
 * notifications, so null keeps "not given" apart from zero or false. Instances can be collected in
 * the BookViews list.
 */
using System;

namespace Valrozo.Documents.Spreadsheets
{
    public class WorkbookView
    {
        /// <summary>
        /// Neither ActiveTab nor FirstSheet is compared with any sheet count here, so a negative or
        /// out-of-range number is stored unchanged.
        /// </summary>
        public Nullable<int> ActiveTab
        {
            get
            {
                return this._activeTab;
            }
            set
            {
                this._activeTab = value;
            }
        }

        public Nullable<bool> AutoFilterDateGrouping
        {
            get
            {
                return this._autoFilterDateGrouping;
            }
            set
            {
                this._autoFilterDateGrouping = value;
            }
        }

        public Nullable<int> FirstSheet
        {
            get
            {
                return this._firstSheet;
            }
            set
            {
                this._firstSheet = value;
            }
        }

        public Nullable<bool> Minimized
        {
            get
            {
                return this._minimized;
            }
            set
            {
                this._minimized = value;
            }
        }

        public Nullable<bool> ShowHorizontalScroll
        {
            get
            {
                return this._showHorizontalScroll;
            }
            set
            {
                this._showHorizontalScroll = value;
            }
        }

        public Nullable<bool> ShowSheetTabs
        {
            get
            {
                return this._showSheetTabs;
            }
            set
            {
                this._showSheetTabs = value;
            }
        }

        public Nullable<bool> ShowVerticalScroll
        {
            get
            {
                return this._showVerticalScroll;
            }
            set
            {
                this._showVerticalScroll = value;
            }
        }

        /// <summary>
        /// TabRatio accepts any int, including negative values, with no clamping.
        /// </summary>
        public Nullable<int> TabRatio
        {
            get
            {
                return this._tabRatio;
            }
            set
            {
                this._tabRatio = value;
            }
        }

        /// <summary>
        /// Because this is a nullable enum, it can also hold a cast integer that matches no named
        /// member, and nothing here rejects it.
        /// </summary>
        public Nullable<VisibilityType> Visibility
        {
            get
            {
                return this._visibility;
            }
            set
            {
                this._visibility = value;
            }
        }

        /// <summary>
        /// The width and height are independent of XWindow and YWindow, and nothing ties the four
        /// together. A size of zero or less is stored as given.
        /// </summary>
        public Nullable<int> WindowHeight
        {
            get
            {
                return this._windowHeight;
            }
            set
            {
                this._windowHeight = value;
            }
        }

        public Nullable<int> WindowWidth
        {
            get
            {
                return this._windowWidth;
            }
            set
            {
                this._windowWidth = value;
            }
        }

        public Nullable<int> XWindow
        {
            get
            {
                return this._xWindow;
            }
            set
            {
                this._xWindow = value;
            }
        }

        public Nullable<int> YWindow
        {
            get
            {
                return this._yWindow;
            }
            set
            {
                this._yWindow = value;
            }
        }

        /// <summary>
        /// All backing fields start as null, so a new view has every setting unset until it is
        /// assigned.
        /// </summary>
        Nullable<int> _activeTab;

        Nullable<bool> _autoFilterDateGrouping;

        Nullable<int> _firstSheet;

        Nullable<bool> _minimized;

        Nullable<bool> _showHorizontalScroll;

        Nullable<bool> _showSheetTabs;

        Nullable<bool> _showVerticalScroll;

        Nullable<int> _tabRatio;

        Nullable<VisibilityType> _visibility;

        Nullable<int> _windowHeight;

        Nullable<int> _windowWidth;

        Nullable<int> _xWindow;

        Nullable<int> _yWindow;
    }
}
