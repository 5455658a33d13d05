/// <summary>
/// Twelve bevel presets, numbered 0 to 11. Each number names the same bevel as the matching
/// BevelPresetType member, so a numeric cast between the two keeps the name.
/// </summary>
internal enum BevelPreset
{
    [EnumValue("angle")]
    Angle = 4,
    [EnumValue("artDeco")]
    ArtDeco = 11,
    [EnumValue("circle")]
    Circle = 1,
    [EnumValue("convex")]
    Convex = 6,
    [EnumValue("coolSlant")]
    CoolSlant = 7,
    [EnumValue("cross")]
    Cross = 3,
    [EnumValue("divot")]
    Divot = 8,
    [EnumValue("hardEdge")]
    HardEdge = 10,
    [EnumValue("relaxedInset")]
    RelaxedInset = 0,
    [EnumValue("riblet")]
    Riblet = 9,
    [EnumValue("slope")]
    Slope = 2,
    [EnumValue("softRound")]
    SoftRound = 5
}
