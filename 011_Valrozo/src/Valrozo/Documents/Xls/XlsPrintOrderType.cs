namespace Valrozo.Documents.Xls
{
	/// <summary>The order pages are printed in (SETUP fLeftToRight).</summary>
	public enum XlsPrintOrderType
	{
		DownThenOver = 1,
		OverThenDown = 2,
	}
}
