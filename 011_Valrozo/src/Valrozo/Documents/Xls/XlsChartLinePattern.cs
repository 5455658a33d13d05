namespace Valrozo.Documents.Xls
{
	/// <summary>The pattern of a chart line (LINEFORMAT lns).</summary>
	public enum XlsChartLinePattern
	{
		Solid = 0,
		Dash = 1,
		Dot = 2,
		DashDot = 3,
		DashDotDot = 4,
		None = 5,
		DarkGray = 6,
		MediumGray = 7,
		LightGray = 8,
	}
}
