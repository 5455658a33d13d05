/// <summary>
/// Two plain values, 0 and 1, with no EnumValue texts.
/// </summary>
internal enum Toggle
{
    Value0 = 0,

    Value1 = 1,
}
