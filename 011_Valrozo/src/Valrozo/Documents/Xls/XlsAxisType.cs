namespace Valrozo.Documents.Xls
{
	/// <summary>The kind of a chart axis (AXIS wType).</summary>
	public enum XlsAxisType
	{
		Category = 0,
		Value = 1,
		Serie = 2,
	}
}
