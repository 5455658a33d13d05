/// <summary>
/// The sp element (Shape, namespace 18); its accessors carry the
/// converters' names.
/// </summary>
internal class ShapeXml : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "macro", "textlink", "fLocksText", "fPublished" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0 };
    private static readonly string[] childNames = { "nvSpPr", "spPr", "style", "txBody" };
    private static readonly byte[] childNamespaces = { 18, 18, 18, 18 };

    public ShapeXml()
    {
    }

    public ShapeXml(params XmlNode[] children)
        : base(children)
    {
    }

    public ShapeXml(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ShapeXml(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "sp"; }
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
                    case 0: case 1: return new StringValue();
                    case 2: case 3: return new BoolValue();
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
                case "nvSpPr": return new ShapeNonVisualProperties();
                case "spPr": return new ShapePropertiesElement();
                case "style": return new ShapeStyleElement();
                case "txBody": return new ShapeTextBodyElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ShapeXml>(deep);
    }

    /// <summary>The macro attribute.</summary>
    public StringValue Macro
    {
        get { return this.Attributes[0] as StringValue; }
        set { this.Attributes[0] = value; }
    }

    /// <summary>The textlink attribute.</summary>
    public StringValue TextLink
    {
        get { return this.Attributes[1] as StringValue; }
        set { this.Attributes[1] = value; }
    }

    /// <summary>The fLocksText attribute.</summary>
    public BoolValue TextBoxLocked
    {
        get { return this.Attributes[2] as BoolValue; }
        set { this.Attributes[2] = value; }
    }

    /// <summary>The fPublished attribute.</summary>
    public BoolValue Published
    {
        get { return this.Attributes[3] as BoolValue; }
        set { this.Attributes[3] = value; }
    }
}
