/// <summary>
/// Model values of the attribute that AnchorBase spells; the numbers are those of AnchorBase,
/// which the converters cast them to and from.
/// </summary>
internal enum Mode3f
{
    Margin = 0,
    Page = 1,
    Text = 2
}
