/// <summary>The worksheet a chart takes its ranges from, as the public series set their ranges.</summary>
internal partial class ChartSeries
{
	/// <summary>The worksheet that holds the chart's shape; for a chart sheet, the sheet of its data range, else the workbook's first sheet.</summary>
	internal Worksheet GetWorksheet()
	{
		Worksheet sheet = ((ProxyWrapper)this).GetAs(typeof(Worksheet)) as Worksheet;
		if (sheet != null)
		{
			return sheet;
		}
		CellRange range = this.GetContainer();
		return range != null ? range.GetWorksheet() : this.ownerWorkbook.GetWorksheets().a(0);
	}
}
