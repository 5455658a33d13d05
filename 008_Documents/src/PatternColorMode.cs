/// <summary>The values of the bwMode attribute of DrawingElement (tokens as the schema spells them).</summary>
internal enum PatternColorMode
{
    [EnumValue("clr")]
    Color = 0,
    [EnumValue("auto")]
    Auto = 1,
    [EnumValue("gray")]
    Gray = 2,
    [EnumValue("ltGray")]
    LightGray = 3,
    [EnumValue("invGray")]
    InvGray = 4,
    [EnumValue("grayWhite")]
    GrayWhite = 5,
    [EnumValue("blackGray")]
    BlackGray = 6,
    [EnumValue("blackWhite")]
    BlackWhite = 7,
    [EnumValue("black")]
    Black = 8,
    [EnumValue("white")]
    White = 9,
    [EnumValue("hidden")]
    Hidden = 10
}
