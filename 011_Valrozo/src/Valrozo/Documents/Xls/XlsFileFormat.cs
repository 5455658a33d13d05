namespace Valrozo.Documents.Xls
{
	/// <summary>
	/// The file format of a workbook.
	/// </summary>
	public enum XlsFileFormat
	{
		/// <summary>Excel 97 and later binary workbook (BIFF8).</summary>
		BIFF = 0,
		/// <summary>Office Open XML workbook (Excel 2007 and later).</summary>
		SpreadsheetML2007 = 1,
		/// <summary>Excel 5.0/95 binary workbook (BIFF5/7).</summary>
		BIFF5 = 2
	}
}
