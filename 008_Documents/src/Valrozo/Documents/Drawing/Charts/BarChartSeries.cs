/*
 * Bar-chart series that adds error bars, category data, a shape and an invert-if-negative flag
 * that starts false.
 */
#region


#endregion

namespace Valrozo.Documents.Drawing.Charts
{
	public class BarChartSeries : BaseChartSeries
	{
		public BarChartSeries()
		{
			InvertIfNegative = false;
		}

		public bool? InvertIfNegative { get; set; }
		public ErrorBars ErrorBars { get; set; }
		public AxisDataSource CategoryAxisData { get; set; }
		public ShapeType? Shape { get; set; }
	}
}
