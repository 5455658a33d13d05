/*
 * Lists relative time periods numbered 0 to 9; Today is zero and so is the enum's default value.
 */
namespace Valrozo.Documents.Spreadsheets {
    public enum TimePeriodType {
        Today = 0,
        Yesterday = 1,
        Tomorrow = 2,
        Last7Days = 3,
        ThisMonth = 4,
        LastMonth = 5,
        NextMonth = 6,
        ThisWeek = 7,
        LastWeek = 8,
        NextWeek = 9,
    }
}
