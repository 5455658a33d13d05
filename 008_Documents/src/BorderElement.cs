/// <summary>
/// The border element (Border of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class BorderElement : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "diagonalUp", "diagonalDown", "outline" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0 };

    public BorderElement()
    {
    }

    public BorderElement(params XmlNode[] children)
        : base(children)
    {
    }

    public BorderElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public BorderElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "border"; }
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
                    case 0: case 1: case 2: return new BoolValue();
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
                case "bottom": return new BottomBorder2();
                case "diagonal": return new DiagonalBorder2();
                case "end": return new EndEdge();
                case "horizontal": return new HorizontalEdge();
                case "left": return new LeftEdge();
                case "right": return new RightEdge();
                case "start": return new StartEdge();
                case "top": return new TopEdge();
                case "vertical": return new VerticalEdge();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<BorderElement>(deep);
    }

    /// <summary>Sets diagonalUp.</summary>
    public void c(BoolValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets diagonalDown.</summary>
    public void b(BoolValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets outline.</summary>
    public void a(BoolValue value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>The diagonalUp attribute.</summary>
    public BoolValue j()
    {
        return this.Attributes[0] as BoolValue;
    }

    /// <summary>The diagonalDown attribute.</summary>
    public BoolValue c()
    {
        return this.Attributes[1] as BoolValue;
    }

    /// <summary>The outline attribute.</summary>
    public BoolValue b()
    {
        return this.Attributes[2] as BoolValue;
    }
}
