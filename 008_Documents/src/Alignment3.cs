/// <summary>
/// Four alignments numbered 0 to 3, each with a short string token.
/// </summary>
internal enum Alignment3
{
    [EnumValue("ctr")]
    Center = 1,
    [EnumValue("dec")]
    Decimal = 3,
    [EnumValue("l")]
    Left = 0,
    [EnumValue("r")]
    Right = 2
}
