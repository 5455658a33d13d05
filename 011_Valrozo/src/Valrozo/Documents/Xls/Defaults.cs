/*
 * Three levels, Low 0, Medium 1 and High 2, with a, b and c as second names for them in that
 * order.
 */
namespace Valrozo.Documents.Xls
{
    internal enum Defaults
    {
        Low,
        Medium,
        High,
        a = Low,
        b = Medium,
        c = High,
    }
}
