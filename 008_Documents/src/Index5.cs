/// <summary>
/// Twelve plain members numbered 0 to 11, with no tokens attached.
/// </summary>
internal enum Index5
{
    Index0 = 0,
    Index1 = 1,
    Index2 = 2,
    Index3 = 3,
    Index4 = 4,
    Index52 = 5,
    Index6 = 6,
    Index7 = 7,
    Index8 = 8,
    Index9 = 9,
    Index10 = 10,
    Index11 = 11
}
