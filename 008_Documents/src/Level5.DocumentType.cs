/// <summary>
/// Five plain values numbered 0 to 4, with no EnumValue texts attached.
/// </summary>
internal enum Level5
{
    Value0 = 0,

    Value1 = 1,

    Value2 = 2,

    Value3 = 3,

    Value4 = 4,
}
