/*
 * Normal 0, Compact 1 and Extended 2; b and c are second names for Compact and Extended.
 */
namespace Valrozo.Documents.Xls
{
    internal enum Mode2
    {
        Normal,
        Compact,
        Extended,
        b = Compact,
        c = Extended,
    }
}
