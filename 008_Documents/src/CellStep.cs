/// <summary>
/// Model values of the attribute that LineStyle spells; the numbers are those of LineStyle,
/// which the converters cast them to and from.
/// </summary>
internal enum CellStep
{
    Dash = 6,
    DashDotDot = 8,
    DashDotStroked = 22,
    DashedSmall = 21,
    Dot = 5,
    DotDash = 7,
    Double = 3,
    DoubleWave = 20,
    Hairline = 4,
    HtmlInset = 26,
    HtmlOutset = 25,
    None = 0,
    Single = 1,
    Thick = 2,
    ThickBetweenThin = 15,
    ThickBetweenThinLarge = 18,
    ThickBetweenThinSmall = 12,
    ThickThin = 14,
    ThickThinLarge = 17,
    ThickThinSmall = 11,
    ThinThick = 13,
    ThinThickLarge = 16,
    ThinThickSmall = 10,
    ThreeDEmboss = 23,
    ThreeDEngrave = 24,
    Triple = 9,
    Wave = 19
}
