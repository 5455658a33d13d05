namespace Valrozo.Documents.Spreadsheets;

/// <summary>
/// Specifies how to handle cell comments when generating the output.
/// </summary>
public enum CellCommentsType
{
	/// <summary>
	/// No cell comments will be rendered.
	/// </summary>
	None = 0,
	/// <summary>
	/// Cell comment are displayed as drawings on the worksheet.
	/// </summary>
	AsDisplayed = 1,
	/// <summary>
	/// Cell comments are displayed in separate worksheet in an Excel file.
	/// </summary>
	AtEnd = 2,
}
