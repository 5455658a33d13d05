/// <summary>
/// Four direction tokens numbered 0 to 3 in alphabetical order.
/// </summary>
internal enum EdgeDirection
{
    [EnumValue("cross")]
    Cross = 0,
    [EnumValue("in")]
    In = 1,
    [EnumValue("none")]
    None = 2,
    [EnumValue("out")]
    Out = 3
}
