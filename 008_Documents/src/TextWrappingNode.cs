/// <summary>The values of the wrap attribute of BodyPropertiesElement (tokens as the schema spells them).</summary>
internal enum TextWrappingNode
{
    [EnumValue("none")]
    None = 0,
    [EnumValue("square")]
    Square = 1
}
