/*
 * Lists horizontal text alignments; Left is zero here, whereas General is zero in the cell
 * alignment enum.
 */
namespace Valrozo.Documents.Spreadsheets {
    public enum TextHorizontalAlignmentType {
        Left = 0,
        Center = 1,
        Right = 2,
        Justify = 3,
        Distributed = 4,
    }
}
