/*
 * Combines a list of individual DataLabel entries with label settings that apply to the whole
 * group. Because it derives from List<DataLabel>, callers add, remove and index entries through
 * the inherited list members. The extra properties are ordinary fields that sit beside the list
 * contents. The constructor sets six Show flags to false and leaves the rest null.
 */
using System.Collections.Generic;
namespace Valrozo.Documents.Drawing.Charts
{
    /// <summary>
    /// Like any List&lt;T&gt;, the list accepts null entries and entries that share the same Index,
    /// and nothing here prevents either.
    /// </summary>
    public class DataLabels : List<DataLabel>
    {
        public DataLabels()
        {
            // Only the six Show flags get values; ShowLeaderLines, Delete, DataLabelPosition,
            // Separator, NumberingFormat and the shape and text properties start null.
            this.ShowLegendKey = false;
            this.ShowValue = false;
            this.ShowCategoryName = false;
            this.ShowSeriesName = false;
            this.ShowPercent = false;
            this.ShowBubbleSize = false;
        }

        private bool? _showCategoryName;
        public bool? ShowCategoryName
        {
            get { return _showCategoryName; }
            set { _showCategoryName = value; }
        }

        /// <summary>
        /// ShowLeaderLines and LeaderLines are separate: setting the flag does not create a
        /// ChartLines object, and assigning LeaderLines does not change the flag.
        /// </summary>
        private bool? _showLeaderLines;
        public bool? ShowLeaderLines
        {
            get { return _showLeaderLines; }
            set { _showLeaderLines = value; }
        }

        private ChartLines _leaderLines;
        public ChartLines LeaderLines
        {
            get { return _leaderLines; }
            set { _leaderLines = value; }
        }

        private bool? _showBubbleSize;
        public bool? ShowBubbleSize
        {
            get { return _showBubbleSize; }
            set { _showBubbleSize = value; }
        }

        private DataLabelPositionType? _dataLabelPosition;
        public DataLabelPositionType? DataLabelPosition
        {
            get { return _dataLabelPosition; }
            set { _dataLabelPosition = value; }
        }

        private bool? _showLegendKey;
        public bool? ShowLegendKey
        {
            get { return _showLegendKey; }
            set { _showLegendKey = value; }
        }

        /// <summary>
        /// Delete is independent of the list: setting it to true leaves the contained DataLabel
        /// entries and the Show flags unchanged.
        /// </summary>
        private bool? _delete;
        public bool? Delete
        {
            get { return _delete; }
            set { _delete = value; }
        }

        private string _numberingFormat;
        public string NumberingFormat
        {
            get { return _numberingFormat; }
            set { _numberingFormat = value; }
        }

        private ShapeProperties _shapeProperties;
        public ShapeProperties ChartShapeProperties
        {
            get { return _shapeProperties; }
            set { _shapeProperties = value; }
        }

        private TextBody _textProperties;
        public TextBody TextProperties
        {
            get { return _textProperties; }
            set { _textProperties = value; }
        }

        private bool? _showVal;
        public bool? ShowValue
        {
            get { return _showVal; }
            set { _showVal = value; }
        }

        private bool? _showSeriesName;
        public bool? ShowSeriesName
        {
            get { return _showSeriesName; }
            set { _showSeriesName = value; }
        }

        private bool? _showPercent;
        public bool? ShowPercent
        {
            get { return _showPercent; }
            set { _showPercent = value; }
        }

        private string _separator;
        public string Separator
        {
            get { return _separator; }
            set { _separator = value; }
        }
    }
}
