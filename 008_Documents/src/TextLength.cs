/// <summary>
/// Three lengths with tokens. Short is 0, Medium 1 and Long 2.
/// </summary>
internal enum TextLength
{
    [EnumValue("long")]
    Long = 2,
    [EnumValue("medium")]
    Medium = 1,
    [EnumValue("short")]
    Short = 0
}
