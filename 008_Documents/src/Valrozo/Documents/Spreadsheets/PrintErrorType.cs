/*
 * Lists ways to print cell errors; Displayed is zero and so is the default.
 */
namespace Valrozo.Documents.Spreadsheets {
    public enum PrintErrorType {
        Displayed = 0,
        Blank = 1,
        Dash = 2,
        NA = 3,
    }
}
