/// <summary>A chart sheet holds no charts of chart shapes: its <see cref="IWorksheetPart2.Rows"/> is empty.</summary>
internal partial class ChartSeries
{
	IRowCollection IWorksheetPart2.Rows()
	{
		return new SheetCharts(null);
	}
}
