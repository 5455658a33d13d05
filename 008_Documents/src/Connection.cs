/// <summary>
/// Two states with tokens, where None is 0 and Connected is 1.
/// </summary>
internal enum Connection
{
    [EnumValue("conn")]
    Connected = 1,
    [EnumValue("none")]
    None = 0
}
