/// <summary>
/// Four int values, 5, 16, 32 and 64; 5 is the only one that is not a power of two.
/// </summary>
internal enum StyleFlags
{
    Flag5 = 5,

    Flag16 = 16,

    Flag32 = 32,

    Flag64 = 64,
}
