/*
 * Lists cell horizontal alignments; General is zero, so it is the enum's default value.
 */
namespace Valrozo.Documents.Spreadsheets {
    public enum HorizontalAlignmentType {
        General = 0,
        Left = 1,
        Center = 2,
        Right = 3,
        Fill = 4,
        Justify = 5,
        CenterContinuous = 6,
        Distributed = 7,
    }
}
