/*
 * A stock chart that draws line series and adds drop lines, high-low lines and up/down bars.
 * ConvertTo creates an empty ParentElement, passes it to ChartSerializer.WriteStockChart to fill
 * in, and returns it.
 */
namespace Valrozo.Documents.Drawing.Charts
{
    public class StockChart : BaseChart<LineChartSeries>
    {
        public ChartLines DropLines { get; set; }

        public ChartLines HighLowLines { get; set; }

        public UpDownBars UpDownBars { get; set; }

        internal override XmlNode ConvertTo(WriteContext context)
        {
            ParentElement element = new ParentElement();
            ChartSerializer.WriteStockChart(this, element, context);
            return element;
        }
    }
}
