/// <summary>
/// Ushort-backed values; Value33 and Value65 equal 32 and 64 each plus 1.
/// </summary>
internal enum AttributeFlags : ushort
{
    Value0 = 0,

    Value1 = 1,

    Value2 = 2,

    Value4 = 4,

    Value8 = 8,

    Value16 = 16,

    Value32 = 32,

    Value33 = 33,

    Value64 = 64,

    Value65 = 65,
}
