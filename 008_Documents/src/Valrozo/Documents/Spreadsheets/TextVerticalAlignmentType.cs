/*
 * Lists vertical text alignments; Top is zero and so is the default.
 */
namespace Valrozo.Documents.Spreadsheets {
    public enum TextVerticalAlignmentType {
        Top = 0,
        Center = 1,
        Bottom = 2,
        Justify = 3,
        Distributed = 4,
    }
}
