/// <summary>The values of the joinstyle attribute of DetailSink (tokens as the schema spells them).</summary>
internal enum LineJoin
{
    [EnumValue("round")]
    Round = 0,
    [EnumValue("bevel")]
    Bevel = 1,
    [EnumValue("miter")]
    Miter = 2
}
