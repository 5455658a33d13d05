/// <summary>The values of the u attribute of the text run properties (tokens as the schema spells them).</summary>
internal enum UnderlineStyle
{
    /// <summary>
    /// The numbers run from 0 to 17 with no gaps. The EnumValue tokens, not the member names, are
    /// the XML spellings; for example, HeavyDotted is spelled dottedHeavy.
    /// </summary>
    [EnumValue("none")]
    None = 0,
    [EnumValue("words")]
    Words = 1,
    [EnumValue("sng")]
    Single = 2,
    [EnumValue("dbl")]
    Double = 3,
    [EnumValue("heavy")]
    Heavy = 4,
    [EnumValue("dotted")]
    Dotted = 5,
    [EnumValue("dottedHeavy")]
    HeavyDotted = 6,
    [EnumValue("dash")]
    Dash = 7,
    [EnumValue("dashHeavy")]
    DashHeavy = 8,
    [EnumValue("dashLong")]
    DashLong = 9,
    [EnumValue("dashLongHeavy")]
    DashLongHeavy = 10,
    [EnumValue("dotDash")]
    DotDash = 11,
    [EnumValue("dotDashHeavy")]
    DotDashHeavy = 12,
    [EnumValue("dotDotDash")]
    DotDotDash = 13,
    [EnumValue("dotDotDashHeavy")]
    DotDotDashHeavy = 14,
    [EnumValue("wavy")]
    Wavy = 15,
    [EnumValue("wavyHeavy")]
    WavyHeavy = 16,
    /// <summary>
    /// WavyDouble is the last member, so a new style placed after it with number 18 leaves every
    /// existing number unchanged.
    /// </summary>
    [EnumValue("wavyDbl")]
    WavyDouble = 17
}
