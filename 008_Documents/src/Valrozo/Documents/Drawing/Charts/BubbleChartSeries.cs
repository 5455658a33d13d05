/*
 * Bubble-chart series with X and Y error bars, X values, Y values and bubble sizes.
 */
#region


#endregion

namespace Valrozo.Documents.Drawing.Charts
{
	public class BubbleChartSeries : BaseChartSeries
	{
		public BubbleChartSeries()
		{
			InvertIfNegative = false;
		}

		public bool? InvertIfNegative { get; set; }
		public ErrorBars XErrorBars { get; set; }
		public ErrorBars YErrorBars { get; set; }
		public AxisDataSource XValues { get; set; }
		public string YValues { get; set; }
		/// <summary>
		/// Values and YValues share one stored value, so setting either one changes both.
		/// </summary>
		public override string Values { get { return YValues; } set { YValues = value; } }
		public NumberDataSource BubbleSize { get; set; }
	}
}
