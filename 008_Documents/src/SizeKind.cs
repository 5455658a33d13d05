/// <summary>
/// Sm is 0, Med 1 and Lg 2, each with its EnumValue text.
/// </summary>
internal enum SizeKind
{
    [EnumValue("lg")]
    Lg = 2,

    [EnumValue("med")]
    Med = 1,

    [EnumValue("sm")]
    Sm = 0,
}
