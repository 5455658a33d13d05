/// <summary>
/// Axis letters, each mapped through EnumValue to its XML token, x or y.
/// </summary>
internal enum AxisKind
{
    [EnumValue("x")]
    X = 0,

    [EnumValue("y")]
    Y = 1,
}
