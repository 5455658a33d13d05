/// <summary>Whether a chart group takes trendlines of any kind (<see cref="LayoutCollection"/>): while its workbook is being read, what the file holds is kept.</summary>
internal partial class ChartKindNames
{
	internal bool AllowsItems()
	{
		ChartSeries chart = ((ProxyWrapper)this).GetAs(typeof(ChartSeries)) as ChartSeries;
		return chart != null && chart.e7();
	}
}
