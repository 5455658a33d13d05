namespace Valrozo.Documents.Xls
{
	/// <summary>The weight of a chart line (LINEFORMAT we; the hairline is 0xFFFF as the core keeps it).</summary>
	public enum XlsChartLineWeight
	{
		Hairline = 65535,
		Narrow = 0,
		Medium = 1,
		Wide = 2,
	}
}
