/// <summary>
/// Six anchor tokens numbered 0 to 5. Top is 0 and Middle is 1.
/// </summary>
internal enum TextAnchor3
{
    [EnumValue("bottom")]
    Bottom = 2,
    [EnumValue("center")]
    Center = 4,
    [EnumValue("left")]
    Left = 3,
    [EnumValue("middle")]
    Middle = 1,
    [EnumValue("right")]
    Right = 5,
    [EnumValue("top")]
    Top = 0
}
