/// <summary>The values of the angle attribute of CalloutModel (tokens as the schema spells them).</summary>
internal enum CalloutKind
{
    [EnumValue("any")]
    Any = 0,
    [EnumValue("30")]
    Degree30 = 1,
    [EnumValue("45")]
    Degree45 = 2,
    [EnumValue("60")]
    Degree60 = 3,
    [EnumValue("90")]
    Degree90 = 4,
    [EnumValue("auto")]
    Auto = 5
}
