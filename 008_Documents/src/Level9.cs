/// <summary>
/// Five plain members numbered 0 to 4, numbered the same way as Level7.
/// </summary>
internal enum Level9
{
    Level0 = 0,
    Level1 = 1,
    Level2 = 2,
    Level3 = 3,
    Level4 = 4
}
