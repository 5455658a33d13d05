/// <summary>
/// Three cap tokens mapped to 0 through 2. Rnd is 0 and therefore the default, not the
/// first-declared Flat, which is 2.
/// </summary>
enum CapStyle
{
    [EnumValue("flat")]
    Flat = 2,
    [EnumValue("rnd")]
    Rnd = 0,
    [EnumValue("sq")]
    Sq = 1,
}
