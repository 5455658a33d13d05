/*
 * Both equals First | Second, that is 1 | 2 = 3.
 */
namespace Valrozo.Documents.Xls
{
    internal enum PairMode
    {
        Both = 3,
        First = 1,
        Second = 2
    }
}
