/*
 * Stores a chart data table's settings: nullable flags for horizontal, vertical and outline
 * borders and keys, plus shape and text properties, each behind a plain get/set property.
 */
namespace Valrozo.Documents.Drawing.Charts
{
    public class DataTable
    {
        /// <summary>
        /// Nullable, so an unset flag stays null rather than defaulting to false.
        /// </summary>
        private bool? _showHorBorder;
        private bool? _showVerBorder;
        private bool? _showOutBorder;
        private bool? _showKeys;

        /// <summary>
        /// Stored as given, with no copy or check, and null until assigned.
        /// </summary>
        private ShapeProperties _shapeProperties;
        private TextBody _body;

        public bool? ShowHorizontalBorder { get { return _showHorBorder; } set { _showHorBorder = value; } }
        public bool? ShowVerticalBorder { get { return _showVerBorder; } set { _showVerBorder = value; } }
        public bool? ShowOutlineBorder { get { return _showOutBorder; } set { _showOutBorder = value; } }
        public bool? ShowKeys { get { return _showKeys; } set { _showKeys = value; } }

        public ShapeProperties ChartShapeProperties { get { return _shapeProperties; } set { _shapeProperties = value; } }
        public TextBody TextProperties { get { return _body; } set { _body = value; } }
    }
}
