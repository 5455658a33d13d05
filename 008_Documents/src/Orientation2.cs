/// <summary>
/// Two orientations, Horz at 0 and Vert at 1, with EnumValue texts.
/// </summary>
internal enum Orientation2
{
    [EnumValue("horz")]
    Horz = 0,

    [EnumValue("vert")]
    Vert = 1,
}
