/// <summary>
/// Four fill kinds numbered 0 to 3, each with its EnumValue text.
/// </summary>
internal enum BorderFillType
{
    [EnumValue("frame")]
    Frame = 3,

    [EnumValue("pattern")]
    Pattern = 2,

    [EnumValue("solid")]
    Solid = 0,

    [EnumValue("tile")]
    Tile = 1,
}
