/// <summary>
/// The hyperlink element (Hyperlink of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class HyperlinkNode : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "ref", "id", "location", "tooltip", "display" };
    private static readonly byte[] attributeNamespaces = { 0, 19, 0, 0, 0 };

    public HyperlinkNode()
    {
    }

    public HyperlinkNode(params XmlNode[] children)
        : base(children)
    {
    }

    public HyperlinkNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public HyperlinkNode(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "hyperlink"; }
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
                    case 0: case 1: case 2: case 3: case 4: return new StringValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<HyperlinkNode>(deep);
    }

    /// <summary>Sets ref.</summary>
    public void a(StringValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets id.</summary>
    public void d(StringValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets location.</summary>
    public void f(StringValue value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>Sets tooltip.</summary>
    public void b(StringValue value)
    {
        this.Attributes[3] = value;
    }

    /// <summary>Sets display.</summary>
    public void e(StringValue value)
    {
        this.Attributes[4] = value;
    }

    /// <summary>The ref attribute.</summary>
    public StringValue j()
    {
        return this.Attributes[0] as StringValue;
    }

    /// <summary>The id attribute.</summary>
    public StringValue g()
    {
        return this.Attributes[1] as StringValue;
    }

    /// <summary>The location attribute.</summary>
    public StringValue a()
    {
        return this.Attributes[2] as StringValue;
    }

    /// <summary>The tooltip attribute.</summary>
    public StringValue c()
    {
        return this.Attributes[3] as StringValue;
    }

    /// <summary>The display attribute.</summary>
    public StringValue b()
    {
        return this.Attributes[4] as StringValue;
    }
}
