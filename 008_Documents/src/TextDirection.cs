/// <summary>
/// Seven text directions numbered 0 to 6. Horizontal is 0. WordArtVerticalRtl is 6 even though it
/// is declared before WordArtVertical, which is 3.
/// </summary>
internal enum TextDirection
{
    [EnumValue("eaVert")]
    EastAsianVertical = 4,
    [EnumValue("horz")]
    Horizontal = 0,
    [EnumValue("mongolianVert")]
    MongolianVertical = 5,
    [EnumValue("vert")]
    Vertical = 1,
    [EnumValue("vert270")]
    Vertical270 = 2,
    [EnumValue("wordArtVertRtl")]
    WordArtVerticalRtl = 6,
    [EnumValue("wordArtVert")]
    WordArtVertical = 3
}
