/*
 * Lists sort keys; Value is zero, so it is the enum's default.
 */
namespace Valrozo.Documents.Spreadsheets {
    public enum SortByType {
        Value = 0,
        CellColor = 1,
        FontColor = 2,
        Icon = 3,
    }
}
