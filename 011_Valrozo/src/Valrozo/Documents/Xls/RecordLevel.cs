/*
 * Four ordered levels, from None 0 to High 3.
 */
namespace Valrozo.Documents.Xls
{
    internal enum RecordLevel
    {
        None,
        Low,
        Medium,
        High
    }
}
