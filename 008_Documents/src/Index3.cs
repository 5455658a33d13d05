/// <summary>
/// Seven plain members numbered 0 to 6, with no tokens attached.
/// </summary>
internal enum Index3
{
    Index0 = 0,
    Index1 = 1,
    Index2 = 2,
    Index32 = 3,
    Index4 = 4,
    Index5 = 5,
    Index6 = 6
}
