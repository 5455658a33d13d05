/// <summary>
/// The anchor element (ObjectAnchor of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class AnchorElement : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "moveWithCells", "sizeWithCells", "z-order" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0 };

    public AnchorElement()
    {
    }

    public AnchorElement(params XmlNode[] children)
        : base(children)
    {
    }

    public AnchorElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public AnchorElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "anchor"; }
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
                    case 0: case 1: return new BoolValue();
                    case 2: return new UIntValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 22)
        {
            switch (localName)
            {
                case "from": return new FromMarkerNode();
                case "to": return new MarkerElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<AnchorElement>(deep);
    }

    /// <summary>Sets moveWithCells.</summary>
    public void a(BoolValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets sizeWithCells.</summary>
    public void b(BoolValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets z-order.</summary>
    public void a(UIntValue value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>The moveWithCells attribute.</summary>
    public BoolValue j()
    {
        return this.Attributes[0] as BoolValue;
    }

    /// <summary>The sizeWithCells attribute.</summary>
    public BoolValue g()
    {
        return this.Attributes[1] as BoolValue;
    }

    /// <summary>The z-order attribute.</summary>
    public UIntValue c()
    {
        return this.Attributes[2] as UIntValue;
    }
}
