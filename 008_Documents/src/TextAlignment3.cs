/// <summary>
/// Five alignments with full-word tokens. Left is 0 and Distributed is 4.
/// </summary>
internal enum TextAlignment3
{
    [EnumValue("center")]
    Center = 1,
    [EnumValue("distributed")]
    Distributed = 4,
    [EnumValue("justify")]
    Justify = 3,
    [EnumValue("left")]
    Left = 0,
    [EnumValue("right")]
    Right = 2
}
