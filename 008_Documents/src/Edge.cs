/// <summary>
/// Sides of a box; EnumValue gives each side's one-letter spelling.
/// </summary>
internal enum Edge
{
    [EnumValue("b")]
    Bottom = 0,

    [EnumValue("l")]
    Left = 1,

    [EnumValue("r")]
    Right = 2,

    [EnumValue("t")]
    Top = 3,
}
