/*
 * Ten values, Item0 to Item9, numbered 0 to 9.
 */
namespace Valrozo.Documents.Xls
{
    internal enum SequenceKind
    {
        Item0,
        Item1,
        Item2,
        Item3,
        Item4,
        Item5,
        Item6,
        Item7,
        Item8,
        Item9
    }
}
