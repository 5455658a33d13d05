/// <summary>The values of the type attribute of ExtrusionModel (tokens as the schema spells them).</summary>
internal enum ProjectionKind
{
    [EnumValue("perspective")]
    Perspective = 0,
    [EnumValue("parallel")]
    Parallel = 1
}
