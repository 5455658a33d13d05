/// <summary>The values of the dvAspect attribute of OleObjectElement (tokens as the schema spells them).</summary>
internal enum DrawAspect
{
    [EnumValue("DVASPECT_CONTENT")]
    DataViewAspectContent = 0,

    [EnumValue("DVASPECT_ICON")]
    DataViewAspectIcon = 1,
}
