/// <summary>
/// Three widths with tokens. Narrow is 0, Medium 1 and Wide 2.
/// </summary>
internal enum Width2
{
    [EnumValue("medium")]
    Medium = 1,
    [EnumValue("narrow")]
    Narrow = 0,
    [EnumValue("wide")]
    Wide = 2
}
