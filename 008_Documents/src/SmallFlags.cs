/// <summary>
/// Ushort values 0, 1, 2, 33 and 34, where 33 and 34 are 32 plus 1 and 2.
/// </summary>
internal enum SmallFlags : ushort
{
    Flag0 = 0,

    Flag1 = 1,

    Flag2 = 2,

    Flag33 = 33,

    Flag34 = 34,
}
