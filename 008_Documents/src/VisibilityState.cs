/// <summary>The values of the visibility attribute of WorkbookViewElement2 (tokens as the schema spells them).</summary>
internal enum VisibilityState
{
    [EnumValue("visible")]
    Visible = 0,

    [EnumValue("hidden")]
    Hidden = 1,

    [EnumValue("veryHidden")]
    VeryHidden = 2,
}
