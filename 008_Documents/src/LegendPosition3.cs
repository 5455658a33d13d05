/// <summary>The values of the algn attribute of EffectProperties (tokens as the schema spells them).</summary>
internal enum LegendPosition3
{
    [EnumValue("tl")]
    TopLeft = 0,
    [EnumValue("t")]
    Top = 1,
    [EnumValue("tr")]
    TopRight = 2,
    [EnumValue("l")]
    Left = 3,
    [EnumValue("ctr")]
    Center = 4,
    [EnumValue("r")]
    Right = 5,
    [EnumValue("bl")]
    BottomLeft = 6,
    [EnumValue("b")]
    Bottom = 7,
    [EnumValue("br")]
    BottomRight = 8
}
