/// <summary>
/// Six value kinds with tokens. Number is 0, Formula 4 and Percentile 5.
/// </summary>
internal enum ValueType
{
    [EnumValue("formula")]
    Formula = 4,
    [EnumValue("max")]
    Max = 2,
    [EnumValue("min")]
    Min = 3,
    [EnumValue("num")]
    Number = 0,
    [EnumValue("percent")]
    Percent = 1,
    [EnumValue("percentile")]
    Percentile = 5
}
