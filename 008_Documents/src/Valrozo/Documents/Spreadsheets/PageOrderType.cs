/*
 * Lists page print orders; DownThenOver is zero and so is the default.
 */
namespace Valrozo.Documents.Spreadsheets {
    public enum PageOrderType {
        DownThenOver = 0,
        OverThenDown = 1,
    }
}
