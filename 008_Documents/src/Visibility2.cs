/// <summary>
/// Visible is 0, Hidden 1 and VeryHidden 2, each with its EnumValue text.
/// </summary>
internal enum Visibility2
{
    [EnumValue("hidden")]
    Hidden = 1,

    [EnumValue("veryHidden")]
    VeryHidden = 2,

    [EnumValue("visible")]
    Visible = 0,
}
