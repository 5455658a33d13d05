/*
 * Lists pane states; Split is zero and so is the enum's default.
 */
namespace Valrozo.Documents.Spreadsheets {
    public enum PaneStateType {
        Split = 0,
        Frozen = 1,
        FrozenSplit = 2,
    }
}
