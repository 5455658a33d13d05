/// <summary>
/// Model values of the attribute that HorizontalAlign spells; the numbers are those of HorizontalAlign,
/// which the converters cast them to and from.
/// </summary>
internal enum Mode3d
{
    Left = 0,
    Center = 2,
    Right = 1
}
