/// <summary>
/// Three axis pairs with tokens. ZX takes 1 and YZ takes 2.
/// </summary>
internal enum Axis
{
    [EnumValue("XY")]
    XY = 0,
    [EnumValue("YZ")]
    YZ = 2,
    [EnumValue("ZX")]
    ZX = 1
}
