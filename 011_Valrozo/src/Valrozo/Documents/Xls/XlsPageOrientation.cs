namespace Valrozo.Documents.Xls
{
	/// <summary>The orientation of the printed page (SETUP fPortrait, as the core reads it).</summary>
	public enum XlsPageOrientation
	{
		Portrait = 1,
		Landscape = 2,
	}
}
