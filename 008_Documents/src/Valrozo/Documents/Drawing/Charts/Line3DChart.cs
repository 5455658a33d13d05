#region

using System.Xml;

#endregion

namespace Valrozo.Documents.Drawing.Charts
{
	/// <summary>
	/// Line chart drawn in 3-D, with a gap depth between the series; a new instance starts with standard
	/// grouping and no varying colours.
	/// </summary>
	public class Line3DChart : BaseChart<LineChartSeries>
	{
		public Line3DChart()
		{
			Grouping = GroupingType.Standard;
			VaryColors = false;
		}

		public GroupingType? Grouping { get; set; }
		public ChartLines DropLines { get; set; }
		public int? GapDepth { get; set; }

		internal override XmlNode ConvertTo(WriteContext context)
		{
			var chart = new Line3DChartElement();
			ChartSerializer.WriteLine3DChart(this, chart, context);
			return chart;
		}
	}
}
