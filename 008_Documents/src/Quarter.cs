/// <summary>
/// Four plain members numbered 0 through 3, with no tokens attached.
/// </summary>
internal enum Quarter
{
    Q0 = 0,
    Q1 = 1,
    Q2 = 2,
    Q3 = 3
}
