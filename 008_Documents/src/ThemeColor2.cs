/// <summary>
/// Seventeen theme colour tokens with distinct numbers from 0 to 16. None is 12 and maps to an
/// empty token. The numbers do not follow the alphabetical declaration order, so look a member up
/// by its token or its number, not by its position.
/// </summary>
internal enum ThemeColor2
{
    [EnumValue("accent1")]
    Accent1 = 4,
    [EnumValue("accent2")]
    Accent2 = 5,
    [EnumValue("accent3")]
    Accent3 = 6,
    [EnumValue("accent4")]
    Accent4 = 7,
    [EnumValue("accent5")]
    Accent5 = 8,
    [EnumValue("accent6")]
    Accent6 = 9,
    [EnumValue("bg1")]
    Background1 = 0,
    [EnumValue("bg2")]
    Background2 = 2,
    [EnumValue("dk1")]
    Dark1 = 13,
    [EnumValue("dk2")]
    Dark2 = 15,
    [EnumValue("folHlink")]
    FollowedHyperlink = 11,
    [EnumValue("hlink")]
    Hyperlink = 10,
    [EnumValue("lt1")]
    Light1 = 14,
    [EnumValue("lt2")]
    Light2 = 16,
    [EnumValue("")]
    None = 12,
    [EnumValue("tx1")]
    Text1 = 1,
    [EnumValue("tx2")]
    Text2 = 3
}
