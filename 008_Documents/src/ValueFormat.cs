/// <summary>
/// Four format tokens. Custom is 0, Percent 1, Position 2 and Value 3.
/// </summary>
internal enum ValueFormat
{
    [EnumValue("cust")]
    Custom = 0,
    [EnumValue("percent")]
    Percent = 1,
    [EnumValue("pos")]
    Position = 2,
    [EnumValue("val")]
    Value = 3
}
