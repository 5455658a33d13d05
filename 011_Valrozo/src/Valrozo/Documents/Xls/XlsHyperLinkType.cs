namespace Valrozo.Documents.Xls
{
	/// <summary>The kind of target of a hyperlink.</summary>
	public enum XlsHyperLinkType
	{
		None = 0,
		Url = 1,
		File = 2,
		Email = 3,
		Workbook = 4,
	}
}
