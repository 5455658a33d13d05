/// <summary>
/// Four alignment tokens. Left is 0, then Center, Right, and None as 3.
/// </summary>
internal enum LabelAlignment2
{
    [EnumValue("ctr")]
    Center = 1,
    [EnumValue("l")]
    Left = 0,
    [EnumValue("none")]
    None = 3,
    [EnumValue("r")]
    Right = 2
}
