/// <summary>
/// Two members, 1 and 2. The default value, 0, names neither of them.
/// </summary>
internal enum PairOption
{
    First = 1,
    Second = 2
}
