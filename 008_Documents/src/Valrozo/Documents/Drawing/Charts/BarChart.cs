/*
 * Holds a flat bar chart's direction, grouping, gap width, overlap, series lines and series;
 * ConvertTo makes an element that ChartSerializer fills from this object.
 */
#region

using System.Xml;

#endregion

namespace Valrozo.Documents.Drawing.Charts
{
	public class BarChart : BaseChart<BarChartSeries>
	{
		public BarChart()
		{
			// Same defaults as the 3D bar chart except shape, and Overlap and SeriesLines stay
			// null.
			BarDirection = BarDirectionType.Bar;
			BarGrouping = BarGroupingType.Clustered;
			VaryColors = false;
			GapWidth = 150;
		}

		public BarDirectionType? BarDirection { get; set; }
		public BarGroupingType? BarGrouping { get; set; }
		public int? GapWidth { get; set; }
		public short? Overlap { get; set; }
		public ChartLines SeriesLines { get; set; }

		internal override XmlNode ConvertTo(WriteContext context)
		{
			var chart = new BarChartElement();
			ChartSerializer.WriteBarChart(this, chart, context);
			return chart;
		}
	}
}
