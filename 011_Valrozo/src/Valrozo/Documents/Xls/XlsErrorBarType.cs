namespace Valrozo.Documents.Xls
{
	/// <summary>The amount of an error bar (SERAUXERRBAR sertm).</summary>
	public enum XlsErrorBarType
	{
		Percentage = 1,
		FixedValue = 2,
		StandardDeviation = 3,
		Custom = 4,
		StandardError = 5,
	}
}
