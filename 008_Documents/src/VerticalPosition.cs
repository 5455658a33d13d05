/// <summary>
/// Text b maps to Bottom at 0 and t to Top at 1, the reverse of VerticalAnchor's numbering.
/// </summary>
internal enum VerticalPosition
{
    [EnumValue("b")]
    Bottom = 0,

    [EnumValue("t")]
    Top = 1,
}
