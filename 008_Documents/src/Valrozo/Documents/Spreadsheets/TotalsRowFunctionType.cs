/*
 * Lists totals row functions numbered 0 to 9; None is zero and Custom is the last value.
 */
namespace Valrozo.Documents.Spreadsheets {
    public enum TotalsRowFunctionType {
        None = 0,
        Sum = 1,
        Minimum = 2,
        Maximum = 3,
        Average = 4,
        Count = 5,
        CountNumbers = 6,
        StandardDeviation = 7,
        Variance = 8,
        Custom = 9,
    }
}
