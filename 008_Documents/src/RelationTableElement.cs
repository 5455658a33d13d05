/// <summary>
/// The relationtable element (RelationTable, namespace 27); its accessors carry the
/// converters' names.
/// </summary>
internal class RelationTableElement : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "ext" };
    private static readonly byte[] attributeNamespaces = { 26 };
    private static readonly string[] childNames = { "rel" };
    private static readonly byte[] childNamespaces = { 27 };

    public RelationTableElement()
    {
    }

    public RelationTableElement(params XmlNode[] children)
        : base(children)
    {
    }

    public RelationTableElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public RelationTableElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "relationtable"; }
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
        return this.CloneElement<RelationTableElement>(deep);
    }

    /// <summary>Sets ext.</summary>
    public void SetDate(EnumConverter<ViewMode> value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>The ext attribute.</summary>
    public EnumConverter<ViewMode> DateAttribute()
    {
        return this.Attributes[0] as EnumConverter<ViewMode>;
    }
}
