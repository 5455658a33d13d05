/// <summary>
/// Twenty-one icon sets tied to EnumValue texts. C# names cannot start with a digit, so a leading
/// count in the text moves to the end of the member name, as 3Arrows becomes Arrows3, and a
/// trailing 1 or 2 becomes A, B or Two, as in TrafficLights3A and Symbols3Two. Numbers 0 to 7 hold
/// three-icon sets, 8 to 12 four-icon sets and 13 to 16 five-icon sets, then Stars3, Triangles3 and
/// Boxes5 take 17 to 19 and NoIcons ends at 20.
/// </summary>
internal enum IconSetType2
{
    [EnumValue("5Arrows")]
    Arrows5 = 13,

    [EnumValue("5ArrowsGray")]
    Arrows5Gray = 14,

    [EnumValue("5Boxes")]
    Boxes5 = 19,

    [EnumValue("5Quarters")]
    Quarters5 = 16,

    [EnumValue("5Rating")]
    Rating5 = 15,

    [EnumValue("4Arrows")]
    Arrows4 = 8,

    [EnumValue("4ArrowsGray")]
    Arrows4Gray = 9,

    [EnumValue("4Rating")]
    Rating4 = 11,

    [EnumValue("4RedToBlack")]
    RedToBlack4 = 10,

    [EnumValue("4TrafficLights")]
    TrafficLights4 = 12,

    [EnumValue("NoIcons")]
    NoIcons = 20,

    [EnumValue("3Arrows")]
    Arrows3 = 0,

    [EnumValue("3ArrowsGray")]
    Arrows3Gray = 1,

    [EnumValue("3Flags")]
    Flags3 = 2,

    [EnumValue("3Signs")]
    Signs3 = 5,

    [EnumValue("3Stars")]
    Stars3 = 17,

    [EnumValue("3Symbols")]
    Symbols3 = 6,

    [EnumValue("3Symbols2")]
    Symbols3Two = 7,

    [EnumValue("3TrafficLights1")]
    TrafficLights3A = 3,

    [EnumValue("3TrafficLights2")]
    TrafficLights3B = 4,

    [EnumValue("3Triangles")]
    Triangles3 = 18,
}
