/// <summary>
/// Seven cell data kinds keyed by short EnumValue texts; only D, numbered 6, carries
/// Display(Options.Extended).
/// </summary>
internal enum CellDataType
{
    [EnumValue("b")]
    B = 0,

    [Display(Options.Extended)]
    [EnumValue("d")]
    D = 6,

    [EnumValue("e")]
    E = 2,

    [EnumValue("inlineStr")]
    InlineStr = 5,

    [EnumValue("n")]
    N = 1,

    [EnumValue("s")]
    S = 3,

    [EnumValue("str")]
    Str = 4,
}
