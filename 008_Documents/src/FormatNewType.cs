namespace Valrozo.Documents.Spreadsheets
{
	/// <summary>
	/// The format a new document is made for; the BIFF8 reader starts from an empty document made
	/// for Excel 97-2003 (the template with its sheets cleared).
	/// </summary>
	internal enum FormatNewType
	{
		Excel97To2003
	}
}
