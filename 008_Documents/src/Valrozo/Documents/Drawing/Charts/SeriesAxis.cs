/*
 * Holds the settings of a series axis as a plain property bag. The constructor seeds defaults: a
 * fresh Scaling, not deleted, placed at the bottom, outside major tick marks, no minor tick marks
 * and labels next to the axis. Every other reference property starts null and every nullable value
 * starts unset. No property validates its input.
 */
namespace Valrozo.Documents.Drawing.Charts
{
    public class SeriesAxis : BaseChartAxis
    {
        public SeriesAxis()
        {
            Scaling = new Scaling();
            Delete = false;
            AxisPosition = AxisPositionType.Bottom;
            MajorTickMark = TickMarkType.Outside;
            MinorTickMark = TickMarkType.None;
            TickLabelPosition = TickLabelPositionType.NextTo;
        }

        /// <summary>
        /// Nullable, so an axis can exist with no id assigned; nothing here checks that ids are
        /// unique.
        /// </summary>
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

        /// <summary>
        /// Both skip counts accept any int, including zero and negatives; no range is enforced.
        /// </summary>
        public int? TickLabelSkip { get; set; }

        public int? TickMarkSkip { get; set; }
    }
}
