#region

using System.Xml;

#endregion

namespace Valrozo.Documents.Drawing.Charts
{
	/// <summary>
	/// Line chart drawn in 3-D, with a gap depth between the series.
	/// </summary>
	public class Line3DChart : BaseChart<LineChartSeries>
	{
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
