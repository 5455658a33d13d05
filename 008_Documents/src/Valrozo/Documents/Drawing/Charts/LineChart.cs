#region

using System.Xml;

#endregion

namespace Valrozo.Documents.Drawing.Charts
{
	/// <summary>
	/// Flat line chart; a new instance starts with standard grouping and no varying colours (the
	/// grouping element is required).
	/// </summary>
	public class LineChart : BaseChart<LineChartSeries>
	{
		public LineChart()
		{
			Grouping = GroupingType.Standard;
			VaryColors = false;
		}

		public GroupingType? Grouping { get; set; }
		public ChartLines DropLines { get; set; }
		public ChartLines HighLowLines { get; set; }
		public UpDownBars UpDownBars { get; set; }
		public bool? ShowMarker { get; set; }
		public bool? Smooth { get; set; }

		internal override XmlNode ConvertTo(WriteContext context)
		{
			var chart = new LineChartElement();
			ChartSerializer.WriteLineChart(this, chart, context);
			return chart;
		}
	}
}
