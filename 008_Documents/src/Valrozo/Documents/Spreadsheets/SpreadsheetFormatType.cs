/*
 * Lists file formats; Csv is zero and so is the enum's default.
 */
namespace Valrozo.Documents.Spreadsheets {
    public enum SpreadsheetFormatType {
        Csv = 0,
        Excel95 = 1,
        Excel2003 = 2,
        Excel2007 = 3,
        Excel2010 = 4,
    }
}
