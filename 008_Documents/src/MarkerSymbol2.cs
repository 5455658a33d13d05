/// <summary>
/// Three symbol tokens. Shape is 0, Circle 1 and Rect 2.
/// </summary>
internal enum MarkerSymbol2
{
    [EnumValue("circle")]
    Circle = 1,
    [EnumValue("rect")]
    Rect = 2,
    [EnumValue("shape")]
    Shape = 0
}
