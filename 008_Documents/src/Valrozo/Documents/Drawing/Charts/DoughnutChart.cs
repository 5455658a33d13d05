#region

using System.Xml;

#endregion

namespace Valrozo.Documents.Drawing.Charts
{
	/// <summary>
	/// Doughnut chart: a pie with a hole whose size is a percentage of the radius. As with the pie chart,
	/// slices vary their colours and the first one starts at angle 0; the hole starts at half the radius
	/// (both elements are required).
	/// </summary>
	public class DoughnutChart : BaseChart<PieChartSeries>
	{
		public DoughnutChart()
		{
			VaryColors = true;
			FirstSliceAngle = 0;
			HoleSize = 50;
		}

		public int? FirstSliceAngle { get; set; }
		public byte? HoleSize { get; set; }

		internal override XmlNode ConvertTo(WriteContext context)
		{
			var chart = new DoughnutChartElement();
			ChartSerializer.WriteDoughnutChart(this, chart, context);
			return chart;
		}
	}
}
