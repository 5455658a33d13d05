/// <summary>
/// Two tokens, with Overflow as 0 and Clip as 1.
/// </summary>
internal enum TextClip
{
    [EnumValue("clip")]
    Clip = 1,
    [EnumValue("overflow")]
    Overflow = 0
}
