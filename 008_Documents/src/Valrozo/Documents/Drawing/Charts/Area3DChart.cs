/*
 * Holds a 3D area chart's grouping, drop lines, gap depth and series; ConvertTo makes an empty
 * element, has ChartSerializer fill it from this object, and returns it.
 */
#region

using System.Xml;

#endregion

namespace Valrozo.Documents.Drawing.Charts
{
	public class Area3DChart : BaseChart<AreaChartSeries>
	{
		public Area3DChart()
		{
			// Starts stacked, with colors not varied per point.
			Grouping = GroupingType.Stacked;
			VaryColors = false;
		}

		public GroupingType? Grouping { get; set; }
		public ChartLines DropLines { get; set; }
		public int? GapDepth { get; set; }

		internal override XmlNode ConvertTo(WriteContext context)
		{
			var chart = new Area3DChartElement();
			ChartSerializer.WriteArea3DChart(this, chart, context);
			return chart;
		}
	}
}
