/// <summary>The values of the linestyle attribute of DetailSink (tokens as the schema spells them).</summary>
internal enum CompoundLineStyle
{
    [EnumValue("single")]
    Single = 0,
    [EnumValue("thinThin")]
    ThinThin = 1,
    [EnumValue("thinThick")]
    ThinThick = 2,
    [EnumValue("thickThin")]
    ThickThin = 3,
    [EnumValue("thickBetweenThin")]
    ThickBetweenThin = 4
}
