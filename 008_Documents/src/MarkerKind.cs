/// <summary>
/// Six sparse values, 0, 1, 3, 5, 7 and 9, listed out of numeric order.
/// </summary>
internal enum MarkerKind
{
    Value9 = 9,

    Value7 = 7,

    Value1 = 1,

    Value5 = 5,

    Value0 = 0,

    Value3 = 3,
}
