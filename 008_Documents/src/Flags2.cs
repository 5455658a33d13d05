/// <summary>
/// Members 1, 2, 4 and 8 each use their own bit, so bitwise OR combines them without overlap.
/// </summary>
internal enum Flags2
{
    None = 0,
    Bit1 = 1,
    Bit2 = 2,
    Bit4 = 4,
    Bit8 = 8
}
