/// <summary>
/// Six arrowhead styles with tokens, numbered 0 to 5, where None is 0.
/// </summary>
internal enum ArrowHeadStyle
{
    [EnumValue("block")]
    Block = 1,
    [EnumValue("classic")]
    Classic = 2,
    [EnumValue("diamond")]
    Diamond = 4,
    [EnumValue("none")]
    None = 0,
    [EnumValue("open")]
    Open = 5,
    [EnumValue("oval")]
    Oval = 3
}
