/// <summary>
/// Seven plain members numbered 0 to 6, with no tokens attached.
/// </summary>
internal enum Sequence
{
    Item0 = 0,
    Item1 = 1,
    Item2 = 2,
    Item3 = 3,
    Item4 = 4,
    Item5 = 5,
    Item6 = 6
}
