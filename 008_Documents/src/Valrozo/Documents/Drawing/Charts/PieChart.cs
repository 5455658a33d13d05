/*
 * A pie chart of pie series that defaults to varied colors and a first slice angle of 0, with its
 * element written by ChartSerializer.WritePieChart.
 */
namespace Valrozo.Documents.Drawing.Charts
{
    public class PieChart : BaseChart<PieChartSeries>
    {
        public PieChart()
        {
            this.VaryColors = true;
            this.FirstSliceAngle = 0;
        }
        public int? FirstSliceAngle { get; set; }

        internal override XmlNode ConvertTo(WriteContext context)
        {
            PieChartElement element = new PieChartElement();
            ChartSerializer.WritePieChart(this, element, context);
            return element;
        }
    }
}
