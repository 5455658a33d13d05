/// <summary>
/// Three direction values, with None at 0, each paired with an EnumValue text.
/// </summary>
internal enum Direction3
{
    [EnumValue("grav")]
    Grav = 2,

    [EnumValue("none")]
    None = 0,

    [EnumValue("upr")]
    Upr = 1,
}
