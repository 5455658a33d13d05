/*
 * Lists pane positions; BottomRight is zero and so is the default value.
 */
namespace Valrozo.Documents.Spreadsheets {
    public enum PaneType {
        BottomRight = 0,
        TopRight = 1,
        BottomLeft = 2,
        TopLeft = 3,
    }
}
