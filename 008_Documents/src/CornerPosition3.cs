/// <summary>
/// Values 0 to 15 form four groups of four. Each group has two named corners in its first two slots
/// and two members with an empty token in the last two; for example RightBottom is 12 + 1 = 13. The
/// eight empty-token members cannot be told apart by their token.
/// </summary>
internal enum CornerPosition3
{
    [EnumValue("")]
    Empty6 = 6,
    [EnumValue("")]
    Empty7 = 7,
    [EnumValue("bL")]
    BottomLeft = 4,
    [EnumValue("bR")]
    BottomRight = 5,
    [EnumValue("lB")]
    LeftBottom = 9,
    [EnumValue("")]
    Empty10 = 10,
    [EnumValue("")]
    Empty11 = 11,
    [EnumValue("lT")]
    LeftTop = 8,
    [EnumValue("rB")]
    RightBottom = 13,
    [EnumValue("")]
    Empty14 = 14,
    [EnumValue("")]
    Empty15 = 15,
    [EnumValue("rT")]
    RightTop = 12,
    [EnumValue("")]
    Empty2 = 2,
    [EnumValue("")]
    Empty3 = 3,
    [EnumValue("tL")]
    TopLeft = 0,
    [EnumValue("tR")]
    TopRight = 1
}
