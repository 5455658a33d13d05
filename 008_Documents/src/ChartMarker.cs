/// <summary>
/// Seven single-letter tokens numbered 0 to 6. The order of declaration differs from the numeric
/// order.
/// </summary>
internal enum ChartMarker
{
    [EnumValue("k")]
    Picture = 6,
    [EnumValue("m")]
    Marker = 0,
    [EnumValue("p")]
    Pie = 5,
    [EnumValue("r")]
    Radial = 4,
    [EnumValue("s")]
    Square = 2,
    [EnumValue("c")]
    Circle = 3,
    [EnumValue("v")]
    Value = 1
}
