/*
 * Represents the content of one chart as a set of mutable properties with no validation, grouping
 * the title, 3D view settings, the floor and wall surfaces, the plot area and the legend. The
 * constructor gives the display flags fixed starting values and creates a Legend and a PlotArea.
 * Those two are therefore non-null on a new instance, while Title, View3D and the three surfaces
 * start as null.
 */
using Valrozo.Documents.Spreadsheets;
using Valrozo.Documents.Drawing;
namespace Valrozo.Documents.Drawing.Charts
{
    public class Chart
    {
        public Chart()
        {
            this.PlotVisibleOnly = true;
            this.DisplayBlanksAs = DisplayBlanksAsType.Gap;
            this.ShowDataLabelsOverMaximum = false;
            this.AutoTitleDeleted = false;
            this.Legend = new Legend();
            // Creating these here lets callers fill the plot area or adjust the legend right after
            // construction without allocating them first; assigning null later is still allowed.
            this.PlotArea = new PlotArea();
        }
        
        private Title _title;
        public Title Title
        {
            get { return _title; }
            set { _title = value; }
        }
        
        private bool? _autoTitleDeleted;
        public bool? AutoTitleDeleted
        {
            get { return _autoTitleDeleted; }
            set { _autoTitleDeleted = value; }
        }

        /// <summary>
        /// Internal, so only code in this assembly can read or replace it; it is never initialised
        /// here and stays null until set.
        /// </summary>
        private PointFormatList _pivotFormats;
        internal PointFormatList PivotFormats
        {
            get { return _pivotFormats; }
            set { _pivotFormats = value; }
        }

        private View3D _view3D;
        public View3D View3D
        {
            get { return _view3D; }
            set { _view3D = value; }
        }

        private Surface _floor;
        public Surface Floor
        {
            get { return _floor; }
            set { _floor = value; }
        }

        private Surface _sideWall;
        public Surface SideWall
        {
            get { return _sideWall; }
            set { _sideWall = value; }
        }

        private Surface _backWall;
        public Surface BackWall
        {
            get { return _backWall; }
            set { _backWall = value; }
        }
        
        private PlotArea _plotArea;
        public PlotArea PlotArea
        {
            get { return _plotArea; }
            set { _plotArea = value; }
        }
        
        private Legend _legend;
        public Legend Legend
        {
            get { return _legend; }
            set { _legend = value; }
        }

        private bool? _plotVisibleOnly;
        public bool? PlotVisibleOnly
        {
            get { return _plotVisibleOnly; }
            set { _plotVisibleOnly = value; }
        }

        private DisplayBlanksAsType? _displayBlanksAs;
        public DisplayBlanksAsType? DisplayBlanksAs
        {
            get { return _displayBlanksAs; }
            set { _displayBlanksAs = value; }
        }

        private bool? _showDataLabelsOverMaximum;
        public bool? ShowDataLabelsOverMaximum
        {
            get { return _showDataLabelsOverMaximum; }
            set { _showDataLabelsOverMaximum = value; }
        }
    }
}
