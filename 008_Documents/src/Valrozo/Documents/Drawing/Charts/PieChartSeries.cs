#region


#endregion

namespace Valrozo.Documents.Drawing.Charts
{
	/// <summary>
	/// Series of a pie, pie-of-pie or doughnut chart.
	/// </summary>
	public class PieChartSeries : BaseChartSeries
	{
		public int? Explosion { get; set; }
		public AxisDataSource CategoryAxisData { get; set; }
	}
}
