/// <summary>
/// The fontScheme element (FontScheme, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class FontSchemeXml : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "name" };
    private static readonly byte[] attributeNamespaces = { 0 };
    private static readonly string[] childNames = { "majorFont", "minorFont", "extLst" };
    private static readonly byte[] childNamespaces = { 10, 10, 10 };

    public FontSchemeXml()
    {
    }

    public FontSchemeXml(params XmlNode[] children)
        : base(children)
    {
    }

    public FontSchemeXml(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public FontSchemeXml(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "fontScheme"; }
    }

    internal override byte NamespaceId
    {
        get { return 10; }
    }

    internal override string[] AttributeNames
    {
        get { return attributeNames; }
    }

    internal override byte[] AttributeFlags
    {
        get { return attributeNamespaces; }
    }

    internal override string[] ChildNames
    {
        get { return childNames; }
    }

    internal override byte[] ChildKinds
    {
        get { return childNamespaces; }
    }

    internal override ChildElement CreateAttribute(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new StringValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 10)
        {
            switch (localName)
            {
                case "majorFont": return new MajorFontXml();
                case "minorFont": return new MinorFontXml();
                case "extLst": return new AudioSourceType();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<FontSchemeXml>(deep);
    }

    /// <summary>Sets name.</summary>
    public void a(StringValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>The name attribute.</summary>
    public StringValue g()
    {
        return this.Attributes[0] as StringValue;
    }
}
