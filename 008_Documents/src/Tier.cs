/// <summary>
/// Values run 1 to 3, so default(Tier), which is 0, names no member.
/// </summary>
internal enum Tier
{
    Value1 = 1,

    Value2 = 2,

    Value3 = 3,
}
