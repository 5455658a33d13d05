/*
 * Area-chart series that adds X and Y error bars and category data to the base series fields.
 */
#region


#endregion

namespace Valrozo.Documents.Drawing.Charts
{
	public class AreaChartSeries : BaseChartSeries
	{
		public ErrorBars XErrorBars { get; set; }
		public ErrorBars YErrorBars { get; set; }
		public AxisDataSource CategoryAxisData { get; set; }
	}
}
