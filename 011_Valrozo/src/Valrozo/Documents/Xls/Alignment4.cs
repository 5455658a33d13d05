/*
 * Eight values with no explicit numbers, so they count up in declaration order from Down at 0 to
 * Up at 7.
 */
namespace Valrozo.Documents.Xls
{
    internal enum Alignment4
    {
        Down,
        Bottom2,
        Right2,
        Left2,
        Forward,
        Middle,
        Top2,
        Up
    }
}
