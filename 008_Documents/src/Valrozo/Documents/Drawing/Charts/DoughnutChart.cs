#region

using System.Xml;

#endregion

namespace Valrozo.Documents.Drawing.Charts
{
	/// <summary>
	/// Doughnut chart: a pie with a hole whose size is a percentage of the radius.
	/// </summary>
	public class DoughnutChart : BaseChart<PieChartSeries>
	{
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
