namespace Valrozo.Documents.Xls
{
	/// <summary>The direction of an error bar.</summary>
	public enum XlsErrorBarDisplayType
	{
		Both = 0,
		Minus = 1,
		Plus = 2,
	}
}
