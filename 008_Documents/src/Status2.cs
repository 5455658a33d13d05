/// <summary>
/// Model values of the attribute that ShadowType spells; the numbers are those of ShadowType,
/// which the converters cast them to and from.
/// </summary>
internal enum Status2
{
    Double = 1,
    DrawingRelative = 5,
    Emboss = 2,
    Perspective = 3,
    ShapeRelative = 4,
    Single = 0
}
