/// <summary>The values of the rig attribute of LightRigNode (tokens as the schema spells them).</summary>
internal enum LightRigEnum
{
    /// <summary>
    /// Each EnumValue string is the token written in the XML for that member. The numbers run 0 to
    /// 26 without gaps and are only the C# values; they never appear in the document.
    /// </summary>
    [EnumValue("legacyFlat1")]
    LegacyFlat1 = 0,
    [EnumValue("legacyFlat2")]
    LegacyFlat2 = 1,
    [EnumValue("legacyFlat3")]
    LegacyFlat3 = 2,
    [EnumValue("legacyFlat4")]
    LegacyFlat4 = 3,
    [EnumValue("legacyNormal1")]
    LegacyNormal1 = 4,
    [EnumValue("legacyNormal2")]
    LegacyNormal2 = 5,
    [EnumValue("legacyNormal3")]
    LegacyNormal3 = 6,
    [EnumValue("legacyNormal4")]
    LegacyNormal4 = 7,
    [EnumValue("legacyHarsh1")]
    LegacyHarsh1 = 8,
    [EnumValue("legacyHarsh2")]
    LegacyHarsh2 = 9,
    [EnumValue("legacyHarsh3")]
    LegacyHarsh3 = 10,
    [EnumValue("legacyHarsh4")]
    LegacyHarsh4 = 11,
    /// <summary>
    /// Token and member name differ here: "threePt" maps to ThreePoints, and further down "twoPt"
    /// maps to TwoPoints. Search by token, not by member name, when reading a document.
    /// </summary>
    [EnumValue("threePt")]
    ThreePoints = 12,
    [EnumValue("balanced")]
    Balanced = 13,
    [EnumValue("soft")]
    Soft = 14,
    [EnumValue("harsh")]
    Harsh = 15,
    [EnumValue("flood")]
    Flood = 16,
    [EnumValue("contrasting")]
    Contrasting = 17,
    [EnumValue("morning")]
    Morning = 18,
    [EnumValue("sunrise")]
    Sunrise = 19,
    [EnumValue("sunset")]
    Sunset = 20,
    [EnumValue("chilly")]
    Chilly = 21,
    [EnumValue("freezing")]
    Freezing = 22,
    [EnumValue("flat")]
    Flat = 23,
    [EnumValue("twoPt")]
    TwoPoints = 24,
    [EnumValue("glow")]
    Glow = 25,
    /// <summary>
    /// The last member, 26. Adding a member needs its own EnumValue token, or the converter would
    /// have no spelling for it.
    /// </summary>
    [EnumValue("brightRoom")]
    BrightRoom = 26
}
