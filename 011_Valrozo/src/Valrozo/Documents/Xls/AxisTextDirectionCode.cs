/*
 * Three explicit codes: Horizontal is 0, Vertical is 1 and Stacked is 2.
 */
namespace Valrozo.Documents.Xls
{
    internal enum AxisTextDirectionCode
    {
        Horizontal = 0,
        Vertical = 1,
        Stacked = 2
    }
}
