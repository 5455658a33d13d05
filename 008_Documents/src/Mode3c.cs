/// <summary>
/// Model values of the attribute that ConnectorKindType spells; the numbers are those of ConnectorKindType,
/// which the converters cast them to and from.
/// </summary>
internal enum Mode3c
{
    Arc = 0,
    Callout = 1,
    Connector = 2,
    Align = 3
}
