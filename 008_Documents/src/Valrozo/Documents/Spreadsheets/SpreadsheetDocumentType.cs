/*
 * Lists workbook package kinds; Workbook is zero and so is the default.
 */
namespace Valrozo.Documents.Spreadsheets {
    public enum SpreadsheetDocumentType {
        Workbook = 0,
        Template = 1,
        MacroEnabledWorkbook = 2,
        MacroEnabledTemplate = 3,
        AddIn = 4,
    }
}
