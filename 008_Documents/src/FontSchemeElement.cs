/// <summary>
/// The scheme element (FontScheme of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class FontSchemeElement : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "val" };
    private static readonly byte[] attributeNamespaces = { 0 };

    public FontSchemeElement()
    {
    }

    public FontSchemeElement(params XmlNode[] children)
        : base(children)
    {
    }

    public FontSchemeElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public FontSchemeElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "scheme"; }
    }

    internal override byte NamespaceId
    {
        get { return 22; }
    }

    internal override string[] AttributeNames
    {
        get { return attributeNames; }
    }

    internal override byte[] AttributeFlags
    {
        get { return attributeNamespaces; }
    }

    internal override ChildElement CreateAttribute(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new EnumConverter<FontSchemeValue>();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<FontSchemeElement>(deep);
    }

    /// <summary>Sets val.</summary>
    public void a(EnumConverter<FontSchemeValue> value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>The val attribute.</summary>
    public EnumConverter<FontSchemeValue> a()
    {
        return this.Attributes[0] as EnumConverter<FontSchemeValue>;
    }
}
