/// <summary>
/// Four single-letter EnumValue tokens mapped to 0 through 3, but not in declaration order: B is 0,
/// N is 1, E is 2 and S is 3.
/// </summary>
enum BorderStyle
{
    [EnumValue("b")]
    B = 0,
    [EnumValue("e")]
    E = 2,
    [EnumValue("n")]
    N = 1,
    [EnumValue("s")]
    S = 3,
}
