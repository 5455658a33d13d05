/// <summary>
/// Model values of the attribute that ConnectorStyle2 spells; the numbers are those of ConnectorStyle2,
/// which the converters cast them to and from.
/// </summary>
internal enum FourStepKind
{
    Curved = 3,
    Elbow = 2,
    None = 0,
    Straight = 1
}
