/*
 * Describes the settings of a single data label as nullable properties that all start null,
 * because the constructor assigns nothing. A null property stays distinct from false or zero, so
 * code reading an instance can tell a setting that was never assigned from one set to a value.
 * Nothing ties the flags to each other or to Delete.
 */
using System;

namespace Valrozo.Documents.Drawing.Charts
{
    public class DataLabel
    {
        public DataLabel()
        {
        }
        
        /// <summary>
        /// Any int or null is accepted; nothing here checks it against the number of points,
        /// rejects negative values or finds duplicates within a DataLabels list.
        /// </summary>
        private int? _index;
        public int? Index
        {
            get { return _index; }
            set { _index = value; }
        }

        private bool? _delete;
        public bool? Delete
        {
            get { return _delete; }
            set { _delete = value; }
        }

        private Layout _layout;
        public Layout Layout
        {
            get { return _layout; }
            set { _layout = value; }
        }

        private ChartText _chartText;
        public ChartText ChartText
        {
            get { return _chartText; }
            set { _chartText = value; }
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

        private bool? _showVal;
        public bool? ShowValue
        {
            get { return _showVal; }
            set { _showVal = value; }
        }

        /// <summary>
        /// The flag properties from here on use backing field names that differ from the property
        /// names, but each property still reads and writes only its own field.
        /// </summary>
        private bool? _categoryName;
        public bool? ShowCategoryName
        {
            get { return _categoryName; }
            set { _categoryName = value; }
        }

        private bool? _seriesName;
        public bool? ShowSeriesName
        {
            get { return _seriesName; }
            set { _seriesName = value; }
        }

        private bool? _percent;
        public bool? ShowPercent
        {
            get { return _percent; }
            set { _percent = value; }
        }

        private bool? _bubbleSize;
        public bool? ShowBubbleSize
        {
            get { return _bubbleSize; }
            set { _bubbleSize = value; }
        }

        /// <summary>
        /// Stored as given; a null or empty separator is not replaced by any default here.
        /// </summary>
        private string _separator;
        public string Separator
        {
            get { return _separator; }
            set { _separator = value; }
        }
    }
}
