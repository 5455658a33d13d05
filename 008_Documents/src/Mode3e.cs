/// <summary>
/// Model values of the attribute that OperatorLimit spells; the numbers are those of OperatorLimit,
/// which the converters cast them to and from.
/// </summary>
internal enum Mode3e
{
    AtLeast = 2,
    AtMost = 1,
    Ignore = 0
}
