/// <summary>
/// T is 0, Mid 1 and B 2, each tied to an EnumValue text.
/// </summary>
internal enum VerticalAnchor
{
    [EnumValue("b")]
    B = 2,

    [EnumValue("mid")]
    Mid = 1,

    [EnumValue("t")]
    T = 0,
}
