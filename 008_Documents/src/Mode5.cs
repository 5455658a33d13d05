/// <summary>
/// Three plain members numbered 0 to 2, with no tokens attached.
/// </summary>
internal enum Mode5
{
    Mode0 = 0,
    Mode1 = 1,
    Mode2 = 2
}
