/*
 * Three states: None 0, Partial 1 and Full 2.
 */
namespace Valrozo.Documents.Xls
{
    internal enum ThreeState
    {
        None,
        Partial,
        Full
    }
}
