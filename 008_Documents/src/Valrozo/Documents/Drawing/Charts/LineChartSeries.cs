#region


#endregion

namespace Valrozo.Documents.Drawing.Charts
{
	/// <summary>
	/// Series of a line chart (also of a stock chart).
	/// </summary>
	public class LineChartSeries : BaseChartSeries
	{
		public Marker Marker { get; set; }
		public ErrorBars ErrorBars { get; set; }
		public AxisDataSource CategoryAxisData { get; set; }
	}
}
