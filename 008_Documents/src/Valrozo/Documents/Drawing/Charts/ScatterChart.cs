/*
 * A scatter chart of scatter series whose constructor picks the line-and-marker style and turns
 * color variation off; ConvertTo fills a new ScatterChartElement through ChartSerializer.
 */
namespace Valrozo.Documents.Drawing.Charts
{
    public class ScatterChart : BaseChart<ScatterChartSeries>
    {
        public ScatterChart()
        {
            this.ScatterStyle = ScatterStyleType.LineMarker;
            this.VaryColors = false;
        }

        /// <summary>
        /// XY차트의 각각의 데이터요소를 나누는 방식을 지정한다.
        /// </summary>
        public ScatterStyleType? ScatterStyle { get; set; }

        internal override XmlNode ConvertTo(WriteContext context)
        {
            ScatterChartElement element = new ScatterChartElement();
            ChartSerializer.WriteScatterChart(this, element, context);
            return element;
        }
    }
}
