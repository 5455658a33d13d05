/// <summary>
/// Five anchor tokens numbered 0 to 4. The tokens "b" and "t" also appear in VerticalAlignment with
/// other numbers: here B is 4 and T is 1, while there they are 2 and 0.
/// </summary>
enum TextAnchor
{
    [EnumValue("auto")]
    Auto = 0,
    [EnumValue("base")]
    Base = 3,
    [EnumValue("b")]
    B = 4,
    [EnumValue("ctr")]
    Ctr = 2,
    [EnumValue("t")]
    T = 1,
}
