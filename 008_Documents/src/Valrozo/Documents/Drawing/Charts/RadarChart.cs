/*
 * A radar chart of radar series with an optional style, written by ChartSerializer.WriteRadarChart
 * into a new RadarChartElement.
 */
namespace Valrozo.Documents.Drawing.Charts
{
    public class RadarChart : BaseChart<RadarChartSeries>
    {
        public RadarStyleType? RadarStyle { get; set; }

        internal override XmlNode ConvertTo(WriteContext context)
        {
            RadarChartElement element = new RadarChartElement();
            ChartSerializer.WriteRadarChart(this, element, context);
            return element;
        }
    }
}
