namespace Valrozo.Documents.Xls
{
	/// <summary>
	/// The format in which a workbook is opened.
	/// </summary>
	public enum XlsOpenType
	{
		/// <summary>Detected from the data.</summary>
		Automatic,
		/// <summary>Binary workbook (BIFF).</summary>
		BIFF,
		/// <summary>XML Spreadsheet 2003.</summary>
		SpreadsheetML,
		/// <summary>Delimited text.</summary>
		CSV,
		/// <summary>Office Open XML workbook.</summary>
		SpreadsheetML2007
	}
}
