/// <summary>
/// Model values of the attribute that TextLength spells; the numbers are those of TextLength,
/// which the converters cast them to and from.
/// </summary>
internal enum BorderStyle2
{
    Long = 2,
    Medium = 1,
    Short = 0
}
