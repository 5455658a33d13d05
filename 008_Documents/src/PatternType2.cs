/// <summary>
/// Six single-letter pattern tokens numbered 0 to 5. Vertical is 0.
/// </summary>
internal enum PatternType2
{
    [EnumValue("g")]
    Gray125 = 1,
    [EnumValue("s")]
    Solid = 2,
    [EnumValue("m")]
    Mixed = 5,
    [EnumValue("t")]
    Thin = 3,
    [EnumValue("v")]
    Vertical = 0,
    [EnumValue("w")]
    Wide = 4
}
