/// <summary>
/// Five reference kinds; each plain kind precedes its error form, Ref 0 then RefError 1, Area 2
/// then AreaError 3.
/// </summary>
internal enum ReferenceKind
{
    [EnumValue("area")]
    Area = 2,

    [EnumValue("areaError")]
    AreaError = 3,

    [EnumValue("computedArea")]
    ComputedArea = 4,

    [EnumValue("ref")]
    Ref = 0,

    [EnumValue("refError")]
    RefError = 1,
}
