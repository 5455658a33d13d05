/*
 * Lists sheet view modes; Normal is zero and so is the default.
 */
namespace Valrozo.Documents.Spreadsheets {
    public enum SheetViewType {
        Normal = 0,
        PageBreakPreview = 1,
        PageLayout = 2,
    }
}
