/// <summary>
/// Four plain members numbered 0 through 3, with no tokens attached.
/// </summary>
internal enum Bits
{
    Bit0 = 0,
    Bit1 = 1,
    Bit2 = 2,
    Bit3 = 3
}
