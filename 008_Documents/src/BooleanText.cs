/// <summary>
/// Boolean spellings, long and short. Empty is 4 and maps to an empty token.
/// </summary>
internal enum BooleanText
{
    [EnumValue("")]
    Empty = 4,
    [EnumValue("f")]
    FalseShort = 3,
    [EnumValue("False")]
    False = 2,
    [EnumValue("t")]
    TrueShort = 1,
    [EnumValue("True")]
    True = 0
}
