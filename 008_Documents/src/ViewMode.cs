/// <summary>The values of the ext attribute of CalloutModel (tokens as the schema spells them).</summary>
internal enum ViewMode
{
    [EnumValue("view")]
    View = 0,
    [EnumValue("edit")]
    Edit = 1,
    [EnumValue("backwardCompatible")]
    BackwardCompatible = 2
}
