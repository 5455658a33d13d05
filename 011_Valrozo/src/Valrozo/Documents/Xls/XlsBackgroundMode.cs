namespace Valrozo.Documents.Xls
{
	/// <summary>The background of a chart text (TEXT wBkgMode).</summary>
	public enum XlsBackgroundMode
	{
		Transparent = 1,
		Opaque = 2,
	}
}
