/*
 * Four modes, None 0 through Extended 3; a through d are second names for them in order.
 */
namespace Valrozo.Documents.Xls
{
    internal enum ItemMode
    {
        None = 0,
        Single = 1,
        Multiple = 2,
        Extended = 3,
        a = None,
        b = Single,
        c = Multiple,
        d = Extended,
    }
}
