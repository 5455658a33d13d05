/// <summary>
/// The cxnSp element (ConnectionShape, namespace 18); its accessors carry the
/// converters' names.
/// </summary>
internal class XmlShapeObjectElement : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "macro", "fPublished" };
    private static readonly byte[] attributeNamespaces = { 0, 0 };
    private static readonly string[] childNames = { "nvCxnSpPr", "spPr", "style" };
    private static readonly byte[] childNamespaces = { 18, 18, 18 };

    public XmlShapeObjectElement()
    {
    }

    public XmlShapeObjectElement(params XmlNode[] children)
        : base(children)
    {
    }

    public XmlShapeObjectElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public XmlShapeObjectElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "cxnSp"; }
    }

    internal override byte NamespaceId
    {
        get { return 18; }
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
                    case 1: return new BoolValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 18)
        {
            switch (localName)
            {
                case "nvCxnSpPr": return new NonVisualConnectorProperties();
                case "spPr": return new ShapePropertiesElement();
                case "style": return new ShapeStyleElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<XmlShapeObjectElement>(deep);
    }

    /// <summary>The macro attribute.</summary>
    public StringValue Macro
    {
        get { return this.Attributes[0] as StringValue; }
        set { this.Attributes[0] = value; }
    }

    /// <summary>The fPublished attribute.</summary>
    public BoolValue Published
    {
        get { return this.Attributes[1] as BoolValue; }
        set { this.Attributes[1] = value; }
    }

    /// <summary>The nvCxnSpPr child.</summary>
    public NonVisualConnectorProperties NonVisualConnectionShapeProperties
    {
        get { return this.GetElement<NonVisualConnectorProperties>(0); }
        set { this.SetElement(0, value); }
    }

    /// <summary>The spPr child.</summary>
    public ShapePropertiesElement ShapeProperties
    {
        get { return this.GetElement<ShapePropertiesElement>(1); }
        set { this.SetElement(1, value); }
    }

    /// <summary>The style child.</summary>
    public ShapeStyleElement ShapeStyle
    {
        get { return this.GetElement<ShapeStyleElement>(2); }
        set { this.SetElement(2, value); }
    }
}
