/// <summary>
/// Seven alignments with abbreviated tokens, numbered 0 to 6. Left is 0, JustifyLow 4 and
/// ThaiDistributed 6.
/// </summary>
internal enum TextAlignmentMode
{
    [EnumValue("ctr")]
    Center = 1,
    [EnumValue("dist")]
    Distributed = 5,
    [EnumValue("just")]
    Justify = 3,
    [EnumValue("justLow")]
    JustifyLow = 4,
    [EnumValue("l")]
    Left = 0,
    [EnumValue("r")]
    Right = 2,
    [EnumValue("thaiDist")]
    ThaiDistributed = 6
}
