/// <summary>The values of the patternType attribute of PatternFillElement (tokens as the schema spells them).</summary>
internal enum CellPattern
{
    [EnumValue("none")]
    None = 0,

    [EnumValue("solid")]
    Solid = 1,

    [EnumValue("mediumGray")]
    MediumGray = 2,

    [EnumValue("darkGray")]
    DarkGray = 3,

    [EnumValue("lightGray")]
    LightGray = 4,

    [EnumValue("darkHorizontal")]
    DarkHorizontal = 5,

    [EnumValue("darkVertical")]
    DarkVertical = 6,

    [EnumValue("darkDown")]
    DarkDown = 7,

    [EnumValue("darkUp")]
    DarkUp = 8,

    [EnumValue("darkGrid")]
    DarkGrid = 9,

    [EnumValue("darkTrellis")]
    DarkTrellis = 10,

    [EnumValue("lightHorizontal")]
    LightHorizontal = 11,

    [EnumValue("lightVertical")]
    LightVertical = 12,

    [EnumValue("lightDown")]
    LightDown = 13,

    [EnumValue("lightUp")]
    LightUp = 14,

    [EnumValue("lightGrid")]
    LightGrid = 15,

    [EnumValue("lightTrellis")]
    LightTrellis = 16,

    [EnumValue("gray125")]
    Gray125 = 17,

    [EnumValue("gray0625")]
    Gray0625 = 18,
}
