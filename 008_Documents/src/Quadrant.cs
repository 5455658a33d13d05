/// <summary>
/// Four plain values numbered 0 to 3, without EnumValue texts.
/// </summary>
internal enum Quadrant
{
    Value0 = 0,

    Value1 = 1,

    Value2 = 2,

    Value3 = 3,
}
