/// <summary>
/// The sz element (FontSize of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class FontSizeElement : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "val" };
    private static readonly byte[] attributeNamespaces = { 0 };

    public FontSizeElement()
    {
    }

    public FontSizeElement(params XmlNode[] children)
        : base(children)
    {
    }

    public FontSizeElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public FontSizeElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "sz"; }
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
                    case 0: return new DoubleValue2();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<FontSizeElement>(deep);
    }

    /// <summary>Sets val.</summary>
    public void a(DoubleValue2 value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>The val attribute.</summary>
    public DoubleValue2 a()
    {
        return this.Attributes[0] as DoubleValue2;
    }
}
