/*
 * Holds the settings of an of-pie chart built from pie series, seeds defaults in its constructor
 * and hands XML output to ChartSerializer.
 */
namespace Valrozo.Documents.Drawing.Charts
{
    public class OfPieChart : BaseChart<PieChartSeries>
    {
        /// <summary>
        /// The defaults are pie type, varied colors, gap width 150 and second pie size 75, both
        /// inside their documented ranges, and SeriesLines starts as an empty ChartLines object
        /// instead of null.
        /// </summary>
        public OfPieChart()
        {
            this.OfPieType = Drawing.Charts.OfPieType.Pie;

            this.VaryColors = true;
            this.GapWidth = 150;
            this.SecondPieSize = 75;

            this.SeriesLines = new ChartLines();
        }
        public OfPieType? OfPieType { get; set; }

        /// <summary>
        /// 설정 범위는 in the range [0,500]이다.
        /// </summary>
        public int? GapWidth { get; set; }

        public SplitType? SplitType { get; set; }

        public double? SplitPosition { get; set; }

        public int? CustomSplit { get; set; }

        /// <summary>
        /// 설정 범위는 [5,200]이다.
        /// </summary>
        public int? SecondPieSize { get; set; }

        public ChartLines SeriesLines { get; set; }


        /// <summary>
        /// Creates an empty ChartElementContainer, lets ChartSerializer.WriteOfPieChart fill it
        /// from this chart and the context, then returns it.
        /// </summary>
        internal override XmlNode ConvertTo(WriteContext context)
        {
            ChartElementContainer element = new ChartElementContainer();
            ChartSerializer.WriteOfPieChart(this, element, context);
            return element;
        }
    }
}
