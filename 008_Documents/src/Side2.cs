/// <summary>
/// Only 3 and 4 are defined. The default value, 0, names no member.
/// </summary>
internal enum Side2
{
    Side3 = 3,
    Side4 = 4
}
