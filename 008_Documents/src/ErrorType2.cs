/// <summary>
/// Seven members with one- and two-letter tokens. Unknown is 0 and the others take 1 to 6.
/// </summary>
internal enum ErrorType2
{
    [EnumValue("aa")]
    AverageAverage = 3,
    [EnumValue("ad")]
    AverageDeviation = 4,
    [EnumValue("a")]
    Above = 1,
    [EnumValue("d")]
    Below = 2,
    [EnumValue("na")]
    NotAverage = 5,
    [EnumValue("nd")]
    NotDeviation = 6,
    [EnumValue("u")]
    Unknown = 0
}
