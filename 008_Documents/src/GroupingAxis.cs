/// <summary>
/// XY's value 3 equals X (1) OR Y (2); None is 0.
/// </summary>
internal enum GroupingAxis
{
    [EnumValue("x")]
    X = 1,

    [EnumValue("xy")]
    XY = 3,

    [EnumValue("none")]
    None = 0,

    [EnumValue("y")]
    Y = 2,
}
