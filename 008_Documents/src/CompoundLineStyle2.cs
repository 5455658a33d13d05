/// <summary>
/// Five compound line styles numbered 0 to 4, in the same order as CompoundLineType.
/// </summary>
internal enum CompoundLineStyle2
{
    [EnumValue("dbl")]
    Double = 1,
    [EnumValue("sng")]
    Single = 0,
    [EnumValue("thickThin")]
    ThickThin = 2,
    [EnumValue("thinThick")]
    ThinThick = 3,
    [EnumValue("tri")]
    Triple = 4
}
