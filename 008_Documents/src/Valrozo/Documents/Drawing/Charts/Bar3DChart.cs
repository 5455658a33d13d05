/*
 * Holds a 3D bar chart's direction, grouping, gap sizes, shape and series; ConvertTo makes an
 * empty element, has ChartSerializer fill it from this object, and returns it.
 */
#region

using System.Xml;

#endregion

namespace Valrozo.Documents.Drawing.Charts
{
	public class Bar3DChart : BaseChart<BarChartSeries>
	{
		public Bar3DChart()
		{
			// Defaults are Bar direction, clustered grouping, uniform colors, box shape and gap
			// width 150, while GapDepth stays null.
			BarDirection = BarDirectionType.Bar;
			BarGrouping = BarGroupingType.Clustered;
			VaryColors = false;
			GapWidth = 150;
			Shape = ShapeType.Box;
		}

		public BarDirectionType? BarDirection { get; set; }
		public BarGroupingType? BarGrouping { get; set; }
		public int? GapWidth { get; set; }
		public int? GapDepth { get; set; }
		public ShapeType? Shape { get; set; }

		internal override XmlNode ConvertTo(WriteContext context)
		{
			var chart = new Bar3DChartElement();
			ChartSerializer.WriteBar3DChart(this, chart, context);
			return chart;
		}
	}
}
