/// <summary>
/// Three members stored as ushort and numbered 0 to 2.
/// </summary>
internal enum ShortMode : ushort
{
    Mode0 = 0,
    Mode1 = 1,
    Mode2 = 2
}
