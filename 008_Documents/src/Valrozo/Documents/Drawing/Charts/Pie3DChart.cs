/*
 * A 3-D pie chart of pie series with no extra settings; ConvertTo builds a Pie3DChartElement that
 * ChartSerializer fills.
 */
namespace Valrozo.Documents.Drawing.Charts
{
    public class Pie3DChart : BaseChart<PieChartSeries>
    {
        internal override XmlNode ConvertTo(WriteContext context)
        {
            Pie3DChartElement element = new Pie3DChartElement();
            ChartSerializer.WritePie3DChart(this, element, context);
            return element;
        }
    }
}
