/*
 * Label settings for a trendline; all members are optional and start null.
 */
namespace Valrozo.Documents.Drawing.Charts
{
    public class TrendlineLabel
    {
        public Layout Layout { get; set; }

        public ChartText ChartText { get; set; }

        public string NumberingFormat { get; set; }

        public ShapeProperties ChartShapeProperties { get; set; }

        public TextBody TextProperties { get; set; }
    }
}
