/*
 * Lists run vertical positions; Baseline is zero and so is the default.
 */
namespace Valrozo.Documents.Spreadsheets {
    public enum VerticalAlignmentRunType {
        Baseline = 0,
        Superscript = 1,
        Subscript = 2,
    }
}
