/// <summary>
/// Eight alignments with EnumValue texts: General is 0, Left, Center and Right take 1 to 3, and
/// Fill, Justify, CenterContinuous and Distributed take 4 to 7.
/// </summary>
internal enum TextAlignment
{
    [EnumValue("center")]
    Center = 2,

    [EnumValue("centerContinuous")]
    CenterContinuous = 6,

    [EnumValue("distributed")]
    Distributed = 7,

    [EnumValue("fill")]
    Fill = 4,

    [EnumValue("general")]
    General = 0,

    [EnumValue("justify")]
    Justify = 5,

    [EnumValue("left")]
    Left = 1,

    [EnumValue("right")]
    Right = 3,
}
