/// <summary>
/// Each token starts with its icon count. Tokens starting with 3 take 0–7, those starting with 4
/// take 8–12, and those starting with 5 take 13–16. The members named ThreeArrows5 and
/// ThreeArrowsGray5 carry the 5Arrows tokens, so go by the token or the number, not the member
/// name.
/// </summary>
internal enum IconSetType3
{
    [EnumValue("5Arrows")]
    ThreeArrows5 = 13,
    [EnumValue("5ArrowsGray")]
    ThreeArrowsGray5 = 14,
    [EnumValue("5Quarters")]
    FiveQuarters = 16,
    [EnumValue("5Rating")]
    FiveRating = 15,
    [EnumValue("4Arrows")]
    FourArrows = 8,
    [EnumValue("4ArrowsGray")]
    FourArrowsGray = 9,
    [EnumValue("4Rating")]
    FourRating = 11,
    [EnumValue("4RedToBlack")]
    FourRedToBlack = 10,
    [EnumValue("4TrafficLights")]
    FourTrafficLights = 12,
    [EnumValue("3Arrows")]
    ThreeArrows = 0,
    [EnumValue("3ArrowsGray")]
    ThreeArrowsGray = 1,
    [EnumValue("3Flags")]
    ThreeFlags = 2,
    [EnumValue("3Signs")]
    ThreeSigns = 5,
    [EnumValue("3Symbols")]
    ThreeSymbols = 6,
    [EnumValue("3Symbols2")]
    ThreeSymbols2 = 7,
    [EnumValue("3TrafficLights1")]
    ThreeTrafficLights1 = 3,
    [EnumValue("3TrafficLights2")]
    ThreeTrafficLights2 = 4
}
