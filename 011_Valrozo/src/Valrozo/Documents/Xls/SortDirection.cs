/*
 * Ascending 0 and Descending 1, so the default is Ascending.
 */
namespace Valrozo.Documents.Xls
{
    internal enum SortDirection
    {
        Ascending,
        Descending
    }
}
