namespace Valrozo.Documents.Xls
{
	/// <summary>The direction of the tick labels of an axis.</summary>
	public enum XlsAxisTextDirection
	{
		Horizontal = 0,
		Vertical = 1,
		Stacked = 2,
	}
}
