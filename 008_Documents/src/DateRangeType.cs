/// <summary>
/// Numbers run from 0 to 34 with no gaps or repeats. Null is 0, the average tokens take 1 and 2,
/// and the day, week, month, quarter and year tokens take 3 to 18. The members named with a letter
/// and digits take 19 to 34, rising in the order of their digits. Declarations are in token order,
/// so the numbers are not in declaration order. A stored number stays tied to its member only while
/// these assignments stay unchanged.
/// </summary>
internal enum DateRangeType
{
    [EnumValue("aboveAverage")]
    AboveAverage = 1,
    [EnumValue("M4")]
    M4 = 26,
    [EnumValue("M8")]
    M8 = 30,
    [EnumValue("belowAverage")]
    BelowAverage = 2,
    [EnumValue("M12")]
    M12 = 34,
    [EnumValue("M2")]
    M2 = 24,
    [EnumValue("M1")]
    M1 = 23,
    [EnumValue("M7")]
    M7 = 29,
    [EnumValue("M6")]
    M6 = 28,
    [EnumValue("lastMonth")]
    LastMonth = 11,
    [EnumValue("lastQuarter")]
    LastQuarter = 14,
    [EnumValue("lastWeek")]
    LastWeek = 8,
    [EnumValue("lastYear")]
    LastYear = 17,
    [EnumValue("M3")]
    M3 = 25,
    [EnumValue("M5")]
    M5 = 27,
    [EnumValue("nextMonth")]
    NextMonth = 9,
    [EnumValue("nextQuarter")]
    NextQuarter = 12,
    [EnumValue("nextWeek")]
    NextWeek = 6,
    [EnumValue("nextYear")]
    NextYear = 15,
    [EnumValue("M11")]
    M11 = 33,
    [EnumValue("null")]
    Null = 0,
    [EnumValue("M10")]
    M10 = 32,
    [EnumValue("Q1")]
    Q1 = 19,
    [EnumValue("Q2")]
    Q2 = 20,
    [EnumValue("Q3")]
    Q3 = 21,
    [EnumValue("Q4")]
    Q4 = 22,
    [EnumValue("M9")]
    M9 = 31,
    [EnumValue("thisMonth")]
    ThisMonth = 10,
    [EnumValue("thisQuarter")]
    ThisQuarter = 13,
    [EnumValue("thisWeek")]
    ThisWeek = 7,
    [EnumValue("thisYear")]
    ThisYear = 16,
    [EnumValue("today")]
    Today = 4,
    [EnumValue("tomorrow")]
    Tomorrow = 3,
    [EnumValue("yearToDate")]
    YearToDate = 18,
    [EnumValue("yesterday")]
    Yesterday = 5
}
