/// <summary>
/// Six plain members numbered 0 to 5, with no tokens attached.
/// </summary>
internal enum Index2
{
    Index0 = 0,
    Index1 = 1,
    Index22 = 2,
    Index3 = 3,
    Index4 = 4,
    Index5 = 5
}
