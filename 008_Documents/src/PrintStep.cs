/// <summary>
/// Model values of the attribute that Side spells; the numbers are those of Side,
/// which the converters cast them to and from.
/// </summary>
internal enum PrintStep
{
    Both = 0,
    Largest = 3,
    Left = 1,
    Right = 2
}
