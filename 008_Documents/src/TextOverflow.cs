/// <summary>
/// Three overflow tokens. Overflow is 0, Ellipsis 1 and Clip 2.
/// </summary>
internal enum TextOverflow
{
    [EnumValue("clip")]
    Clip = 2,
    [EnumValue("ellipsis")]
    Ellipsis = 1,
    [EnumValue("overflow")]
    Overflow = 0
}
