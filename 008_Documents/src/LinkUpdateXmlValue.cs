/// <summary>The values of the updateLinks attribute of WorkbookPropertiesElement (tokens as the schema spells them).</summary>
internal enum LinkUpdateXmlValue
{
    [EnumValue("userSet")]
    UserSet = 0,

    [EnumValue("never")]
    Never = 1,

    [EnumValue("always")]
    Always = 2,
}
