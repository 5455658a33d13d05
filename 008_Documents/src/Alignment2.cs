/// <summary>
/// Three plain members numbered 0 to 2, with no tokens attached.
/// </summary>
internal enum Alignment2
{
    Alignment0 = 0,
    Alignment1 = 1,
    Alignment22 = 2
}
