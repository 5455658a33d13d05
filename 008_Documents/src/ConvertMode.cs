/// <summary>
/// Three conversion tokens. EndCanvas is 0, Balanced 1 and Fixed 2.
/// </summary>
internal enum ConvertMode
{
    [EnumValue("bal")]
    Balanced = 1,
    [EnumValue("endCnv")]
    EndCanvas = 0,
    [EnumValue("fixed")]
    Fixed = 2
}
