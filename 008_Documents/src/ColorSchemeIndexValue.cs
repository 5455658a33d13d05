/// <summary>
/// A colour scheme slot as the XML names it (a:ST_ColorSchemeIndex); the values follow the
/// model's ColorSchemeIndexType, which the mappers cast to and from.
/// </summary>
internal enum ColorSchemeIndexValue
{
    [EnumValue("dk1")] Dark1,
    [EnumValue("lt1")] Light1,
    [EnumValue("dk2")] Dark2,
    [EnumValue("lt2")] Light2,
    [EnumValue("accent1")] Accent1,
    [EnumValue("accent2")] Accent2,
    [EnumValue("accent3")] Accent3,
    [EnumValue("accent4")] Accent4,
    [EnumValue("accent5")] Accent5,
    [EnumValue("accent6")] Accent6,
    [EnumValue("hlink")] Hyperlink,
    [EnumValue("folHlink")] FollowedHyperlink
}
