/// <summary>
/// The shapelayout element (ShapeLayout, namespace 27); its accessors carry the
/// converters' names.
/// </summary>
internal class ShapeLayoutDataElement : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "ext" };
    private static readonly byte[] attributeNamespaces = { 26 };
    private static readonly string[] childNames = { "idmap", "regrouptable", "rules" };
    private static readonly byte[] childNamespaces = { 27, 27, 27 };

    public ShapeLayoutDataElement()
    {
    }

    public ShapeLayoutDataElement(params XmlNode[] children)
        : base(children)
    {
    }

    public ShapeLayoutDataElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ShapeLayoutDataElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "shapelayout"; }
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

    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 27)
        {
            switch (localName)
            {
                case "idmap": return new IdMapElement();
                case "regrouptable": return new RegroupTableElement();
                case "rules": return new RulesElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ShapeLayoutDataElement>(deep);
    }

    /// <summary>Sets ext.</summary>
    public void SetUpdated(EnumConverter<ViewMode> value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>The ext attribute.</summary>
    public EnumConverter<ViewMode> UpdatedAttribute()
    {
        return this.Attributes[0] as EnumConverter<ViewMode>;
    }
}
