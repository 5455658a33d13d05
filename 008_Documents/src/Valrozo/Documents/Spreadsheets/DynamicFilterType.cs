namespace Valrozo.Documents.Spreadsheets
{
    /// <summary>
    /// The rule of a dynamic filter. The values match DateRangeType, which the converters cast to and from.
    /// </summary>
    public enum DynamicFilterType
    {
        AboveAverage = 1,
        M4 = 26,
        M8 = 30,
        BelowAverage = 2,
        M12 = 34,
        M2 = 24,
        M1 = 23,
        M7 = 29,
        M6 = 28,
        LastMonth = 11,
        LastQuarter = 14,
        LastWeek = 8,
        LastYear = 17,
        M3 = 25,
        M5 = 27,
        NextMonth = 9,
        NextQuarter = 12,
        NextWeek = 6,
        NextYear = 15,
        M11 = 33,
        Null = 0,
        M10 = 32,
        Q1 = 19,
        Q2 = 20,
        Q3 = 21,
        Q4 = 22,
        M9 = 31,
        ThisMonth = 10,
        ThisQuarter = 13,
        ThisWeek = 7,
        ThisYear = 16,
        Today = 4,
        Tomorrow = 3,
        YearToDate = 18,
        Yesterday = 5
    }
}
