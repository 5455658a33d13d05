/// <summary>
/// Two tokens, Area as 0 and W as 1.
/// </summary>
internal enum DisplayBlanks2
{
    [EnumValue("area")]
    Area = 0,
    [EnumValue("w")]
    W = 1
}
