/// <summary>
/// Maps thirteen calendar tokens to the integers 0 through 12 with no gaps, declared alphabetically
/// rather than numerically. None is 0 and so is the default value, while Gregorian is 1, not 0.
/// </summary>
enum CalendarType2
{
    [EnumValue("gregorian")]
    Gregorian = 1,
    [EnumValue("gregorianArabic")]
    GregorianArabic = 10,
    [EnumValue("gregorianMeFrench")]
    GregorianMeFrench = 9,
    [EnumValue("gregorianXlitEnglish")]
    GregorianXlitEnglish = 11,
    [EnumValue("gregorianXlitFrench")]
    GregorianXlitFrench = 12,
    [EnumValue("gregorianUs")]
    GregorianUs = 2,
    [EnumValue("hebrew")]
    Hebrew = 8,
    [EnumValue("hijri")]
    Hijri = 6,
    [EnumValue("japan")]
    Japan = 3,
    [EnumValue("korea")]
    Korea = 5,
    [EnumValue("none")]
    None = 0,
    [EnumValue("taiwan")]
    Taiwan = 4,
    [EnumValue("thai")]
    Thai = 7,
}
