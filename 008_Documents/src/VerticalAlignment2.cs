/// <summary>
/// Top is 0, Center 1 and Bottom 2, then Justify and Distributed at 3 and 4.
/// </summary>
internal enum VerticalAlignment2
{
    [EnumValue("bottom")]
    Bottom = 2,

    [EnumValue("center")]
    Center = 1,

    [EnumValue("distributed")]
    Distributed = 4,

    [EnumValue("justify")]
    Justify = 3,

    [EnumValue("top")]
    Top = 0,
}
