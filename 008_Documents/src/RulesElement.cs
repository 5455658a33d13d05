/// <summary>
/// The rules element (Rules, namespace 27); its accessors carry the
/// converters' names.
/// </summary>
internal class RulesElement : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "ext" };
    private static readonly byte[] attributeNamespaces = { 26 };
    private static readonly string[] childNames = { "r" };
    private static readonly byte[] childNamespaces = { 27 };

    public RulesElement()
    {
    }

    public RulesElement(params XmlNode[] children)
        : base(children)
    {
    }

    public RulesElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public RulesElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "rules"; }
    }

    internal override byte NamespaceId
    {
        get { return 27; }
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
                    case 0: return new EnumConverter<ViewMode>();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<RulesElement>(deep);
    }

    /// <summary>Sets ext.</summary>
    public void SetTimestamp(EnumConverter<ViewMode> value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>The ext attribute.</summary>
    public EnumConverter<ViewMode> TimestampAttribute()
    {
        return this.Attributes[0] as EnumConverter<ViewMode>;
    }
}
