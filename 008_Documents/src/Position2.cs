/// <summary>
/// Two position tokens, with Inner as 0 and Outer as 1.
/// </summary>
internal enum Position2
{
    [EnumValue("inner")]
    Inner = 0,
    [EnumValue("outer")]
    Outer = 1
}
