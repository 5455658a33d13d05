/*
 * Describes a trendline on a series. Every field is optional and unchecked, so combinations such
 * as a PolynomialOrder on a non-polynomial TrendlineType are stored without complaint.
 */
namespace Valrozo.Documents.Drawing.Charts
{
    public class Trendline
    {
        public string TrendlineName { get; set; }

        public ShapeProperties ChartShapeProperties { get; set; }

        public TrendlineType? TrendlineType { get; set; }

        /// <summary>
        /// A byte, so the order cannot exceed 255 and is never negative.
        /// </summary>
        public byte? PolynomialOrder { get; set; }

        public int? Period { get; set; }

        public double? Forward { get; set; }

        public double? Backward { get; set; }

        public double? Intercept { get; set; }

        public bool? DisplayRSquaredValue { get; set; }

        public bool? DisplayEquation { get; set; }

        public TrendlineLabel TrendlineLabel { get; set; }
    }
}
