/// <summary>
/// Six shadow kinds with Single at 0; the two relative kinds take the top numbers, ShapeRelative 4
/// and DrawingRelative 5.
/// </summary>
internal enum ShadowType
{
    [EnumValue("double")]
    Double = 1,

    [EnumValue("drawingRelative")]
    DrawingRelative = 5,

    [EnumValue("emboss")]
    Emboss = 2,

    [EnumValue("perspective")]
    Perspective = 3,

    [EnumValue("shapeRelative")]
    ShapeRelative = 4,

    [EnumValue("single")]
    Single = 0,
}
