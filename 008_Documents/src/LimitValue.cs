/// <summary>
/// Model values of the attribute that Width2 spells; the numbers are those of Width2,
/// which the converters cast them to and from.
/// </summary>
internal enum LimitValue
{
    Medium = 1,
    Narrow = 0,
    Wide = 2
}
