/*
 * Holds the settings of a value axis. Compared with the series axis it adds crossing, unit and
 * display unit options, and its constructor seeds more defaults: MinMax scaling, left placement,
 * major gridlines, the "General" number format, outside major ticks, no minor ticks, labels next
 * to the axis, an empty text body, AutoZero crossing and Between cross mode. Unlisted members stay
 * null.
 */
namespace Valrozo.Documents.Drawing.Charts
{
    public class ValueAxis : BaseChartAxis
    {
        public ValueAxis()
        {
            Scaling = new Scaling() { Orientation = OrientationType.MinMax };
            Delete = false;
            AxisPosition = AxisPositionType.Left;
            // Major gridlines are on by default here, unlike on the series axis; set null to drop
            // them.
            MajorGridlines = new ChartLines();
            NumberingFormat = "General";
            MajorTickMark = TickMarkType.Outside;
            MinorTickMark = TickMarkType.None;
            TickLabelPosition = TickLabelPositionType.NextTo;
            TextProperties = new TextBody();
            // Crosses and CrossesAt are separate fields and are both kept if set; nothing here
            // clears one when the other is assigned.
            Crosses = CrossesType.AutoZero;
            CrossBetween = CrossBetweenType.Between;
        }

        public int? AxisId { get; set; }

        public Scaling Scaling { get; set; }

        public bool? Delete { get; set; }

        public AxisPositionType? AxisPosition { get; set; }

        public ChartLines MajorGridlines { get; set; }

        public ChartLines MinorGridlines { get; set; }

        public Title Title { get; set; }

        public string NumberingFormat { get; set; }

        public TickMarkType? MajorTickMark { get; set; }

        public TickMarkType? MinorTickMark { get; set; }

        public TickLabelPositionType? TickLabelPosition { get; set; }

        public ShapeProperties ChartShapeProperties { get; set; }

        public TextBody TextProperties { get; set; }

        public int? CrossingAxis { get; set; }

        public CrossesType? Crosses { get; set; }

        public double? CrossesAt { get; set; }

        public CrossBetweenType? CrossBetween { get; set; }

        /// <summary>
        /// Unit spacings accept any double, including zero or negative values, without checks.
        /// </summary>
        public double? MajorUnit { get; set; }

        public double? MinorUnit { get; set; }
        
        public DisplayUnits DisplayUnits { get; set; }
    }
}
