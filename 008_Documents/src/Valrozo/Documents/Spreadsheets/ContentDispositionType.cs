namespace Valrozo.Documents.Spreadsheets;

/// <summary>
/// Specifies how to handle when generating a spreadsheet.
/// </summary>
public enum ContentDispositionType
{
	/// <summary>
	/// Specifies that a spreadsheet shall be displayed inline as a Web page or as part of a Web page.
	/// </summary>
	Inline = 0,
	/// <summary>
	/// Specifies that a spreadsheet shall be downloaded and saved locally.
	/// </summary>
	Attachment = 1,
}
