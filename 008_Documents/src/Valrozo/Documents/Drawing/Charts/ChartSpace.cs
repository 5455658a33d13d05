/*
 * Acts as the root holder for a chart: it owns a Chart plus settings for the whole chart such as
 * language, corners, style and print settings. The constructor creates a Chart, a TextBody and a
 * PrintSettings. Chart's own constructor in turn creates a Legend and a PlotArea, so a new
 * ChartSpace already holds a small object tree ready to fill in.
 */
using Valrozo.Documents.Spreadsheets;

namespace Valrozo.Documents.Drawing.Charts
{
    public class ChartSpace
    {
        public ChartSpace()
        {
            this.Date1904 = false;
            // A plain string default; the setter accepts any string or null without checking that
            // it is a language tag.
            this.EditingLanguage = "en-US";
            this.RoundedCorners = false;
            this.Chart = new Chart();
            this.TextProperties = new TextBody();
            this.PrintSettings = new PrintSettings();
        }

        private bool? _date1904;
        public bool? Date1904
        {
            get { return _date1904; }
            set { _date1904 = value; }
        }

        private string _editingLanguage;
        public string EditingLanguage
        {
            get { return _editingLanguage; }
            set { _editingLanguage = value; }
        }


        private bool? _roundedCorners;
        public bool? RoundedCorners
        {
            get { return _roundedCorners; }
            set { _roundedCorners = value; }
        }

        /// <summary>
        /// Null until assigned; as a byte? it can only hold 0 to 255 or null, and no narrower range
        /// is enforced.
        /// </summary>
        private byte? _style;
        public byte? Style
        {
            get { return _style; }
            set { _style = value; }
        }
        
        private ColorMapping _colorMapOverride;
        public ColorMapping ColorMapOverride
        {
            get { return _colorMapOverride; }
            set { _colorMapOverride = value; }
        }

        /// <summary>
        /// PivotSource and ExternalData are internal and never initialised here, so they stay null
        /// unless code in this assembly sets them.
        /// </summary>
        private SeriesEntry _pivotSource;
        internal SeriesEntry PivotSource
        {
            get { return _pivotSource; }
            set { _pivotSource = value; }
        }

        private Protection _protection;
        public Protection Protection
        {
            get { return _protection; }
            set { _protection = value; }
        }

        private Chart _chart;
        public Chart Chart
        {
            get { return _chart; }
            set { _chart = value; }
        }

        private ShapeProperties _chartShapeProperties;
        public ShapeProperties ChartShapeProperties
        {
            get { return _chartShapeProperties; }
            set { _chartShapeProperties = value; }
        }

        private TextBody _textBody;
        public TextBody TextProperties
        {
            get { return _textBody; }
            set { _textBody = value; }
        }

        private TextOptions _externalData;
        internal TextOptions ExternalData
        {
            get { return _externalData; }
            set { _externalData = value; }
        }

        private PrintSettings _printSettings;
        public PrintSettings PrintSettings
        {
            get { return _printSettings; }
            set { _printSettings = value; }
        }
    }
}
