/// <summary>The values of the type attribute of GroupElement (o:r, the kind of a connection rule; tokens as the schema spells them).</summary>
internal enum ConnectorKindType
{
    [EnumValue("arc")]
    Arc = 0,
    [EnumValue("callout")]
    Callout = 1,
    [EnumValue("connector")]
    Connector = 2,
    [EnumValue("align")]
    Align = 3
}
