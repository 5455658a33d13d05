/// <summary>
/// Six fill kinds numbered 0 to 5; compared with BorderFillType, Gradient and GradientRadial take 1
/// and 2, pushing Tile, Pattern and Frame to 3 to 5.
/// </summary>
internal enum FillType
{
    [EnumValue("frame")]
    Frame = 5,

    [EnumValue("gradient")]
    Gradient = 1,

    [EnumValue("gradientRadial")]
    GradientRadial = 2,

    [EnumValue("pattern")]
    Pattern = 4,

    [EnumValue("solid")]
    Solid = 0,

    [EnumValue("tile")]
    Tile = 3,
}
