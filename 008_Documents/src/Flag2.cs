/// <summary>
/// Model values of the attribute that OleLinkType spells; the numbers are those of OleLinkType,
/// which the converters cast them to and from.
/// </summary>
internal enum Flag2
{
    Embed = 0,
    Link = 1
}
