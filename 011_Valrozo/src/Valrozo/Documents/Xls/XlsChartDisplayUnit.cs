namespace Valrozo.Documents.Xls
{
	/// <summary>The display unit of a value axis (AXCEXT-style units, as the core's display units).</summary>
	public enum XlsChartDisplayUnit
	{
		Automatic = -1,
		None = 0,
		Hundreds = 1,
		Thousands = 2,
		TenThousands = 3,
		HundredThousands = 4,
		Millions = 5,
		TenMillions = 6,
		HundredMillions = 7,
		Billions = 8,
		MillionMillions = 9,
	}
}
