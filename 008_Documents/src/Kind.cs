/// <summary>
/// Four plain members numbered 0 through 3, with no tokens attached.
/// </summary>
internal enum Kind
{
    Kind0 = 0,
    Kind1 = 1,
    Kind2 = 2,
    Kind3 = 3
}
