namespace Valrozo.Documents.Xls
{
	/// <summary>How comments are printed (SETUP fNotes and fEndNotes).</summary>
	public enum XlsPrintCommentsType
	{
		None = 0,
		InPlace = 1,
		AtEnd = 2,
	}
}
