/// <summary>
/// Two path tokens, with None as 0 and AlongPath as 1.
/// </summary>
internal enum PathMode
{
    [EnumValue("alongPath")]
    AlongPath = 1,
    [EnumValue("none")]
    None = 0
}
