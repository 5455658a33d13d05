/// <summary>The values of the fill attribute of PathSource (tokens as the schema spells them).</summary>
internal enum ColorEffect
{
    [EnumValue("none")]
    None = 0,
    [EnumValue("norm")]
    Norm = 1,
    [EnumValue("lighten")]
    Lighten = 2,
    [EnumValue("lightenLess")]
    LightenLess = 3,
    [EnumValue("darken")]
    Darken = 4,
    [EnumValue("darkenLess")]
    DarkenLess = 5
}
