/// <summary>The values of the cellComments attribute of PageSetupElement (tokens as the schema spells them).</summary>
internal enum CellCommentsValue
{
    [EnumValue("none")]
    None = 0,

    [EnumValue("asDisplayed")]
    AsDisplayed = 1,

    [EnumValue("atEnd")]
    AtEnd = 2,
}
