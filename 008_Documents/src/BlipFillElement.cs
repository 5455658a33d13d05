/// <summary>
/// The blipFill element (BlipFill, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class BlipFillElement : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "dpi", "rotWithShape" };
    private static readonly byte[] attributeNamespaces = { 0, 0 };
    private static readonly string[] childNames = { "blip", "srcRect", "tile", "stretch" };
    private static readonly byte[] childNamespaces = { 10, 10, 10, 10 };

    public BlipFillElement()
    {
    }

    public BlipFillElement(params XmlNode[] children)
        : base(children)
    {
    }

    public BlipFillElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public BlipFillElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "blipFill"; }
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
                    case 0: return new UIntValue();
                    case 1: return new BoolValue();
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
                case "blip": return new BlipNode();
                case "srcRect": return new RectangleElement();
                case "tile": return new TileNode();
                case "stretch": return new StretchElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<BlipFillElement>(deep);
    }

    /// <summary>Sets dpi.</summary>
    public void a(UIntValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets rotWithShape.</summary>
    public void a(BoolValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>The dpi attribute.</summary>
    public UIntValue a()
    {
        return this.Attributes[0] as UIntValue;
    }

    /// <summary>The rotWithShape attribute.</summary>
    public BoolValue b()
    {
        return this.Attributes[1] as BoolValue;
    }

    /// <summary>Sets the blip child.</summary>
    public void a(BlipNode value)
    {
        this.SetElement(0, value);
    }

    /// <summary>Sets the srcRect child.</summary>
    public void a(RectangleElement value)
    {
        this.SetElement(1, value);
    }
}
