/// <summary>
/// Four plain members: 0, 1, 2 and then 7, leaving a gap.
/// </summary>
internal enum Mode2
{
    Mode0 = 0,
    Mode1 = 1,
    Mode22 = 2,
    Mode7 = 7
}
