/// <summary>
/// L is 0, Ctr 1 and R 2, each tied to its EnumValue text.
/// </summary>
internal enum TextAnchor2
{
    [EnumValue("ctr")]
    Ctr = 1,

    [EnumValue("l")]
    L = 0,

    [EnumValue("r")]
    R = 2,
}
