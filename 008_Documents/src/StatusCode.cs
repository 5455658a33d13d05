/// <summary>
/// Model values of the attribute that ContentKind spells; the numbers are those of ContentKind,
/// which the converters cast them to and from.
/// </summary>
internal enum StatusCode
{
    Content = 0,
    Icon = 1
}
