/// <summary>
/// Single-letter texts map to full member names; None is 0, then Top, Bottom, Left, Right.
/// </summary>
internal enum LegendPosition2
{
    [EnumValue("b")]
    Bottom = 2,

    [EnumValue("l")]
    Left = 3,

    [EnumValue("none")]
    None = 0,

    [EnumValue("r")]
    Right = 4,

    [EnumValue("t")]
    Top = 1,
}
