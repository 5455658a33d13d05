/// <summary>The values of the type attribute of an effect container (tokens as the schema spells them).</summary>
internal enum TreeLayout
{
    [EnumValue("sib")]
    Sibling = 0,
    [EnumValue("tree")]
    Tree = 1
}
