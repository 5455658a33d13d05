/// <summary>
/// The selection element (Selection of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class SelectionElement : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "pane", "activeCell", "activeCellId", "sqref" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0 };

    public SelectionElement()
    {
    }

    public SelectionElement(params XmlNode[] children)
        : base(children)
    {
    }

    public SelectionElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public SelectionElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "selection"; }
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
                    case 0: return new EnumConverter<CornerPosition2>();
                    case 1: return new StringValue();
                    case 2: return new UIntValue();
                    case 3: return new ElementList<StringValue>();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<SelectionElement>(deep);
    }

    /// <summary>Sets pane.</summary>
    public void a(EnumConverter<CornerPosition2> value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets activeCell.</summary>
    public void a(StringValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets activeCellId.</summary>
    public void a(UIntValue value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>Sets sqref.</summary>
    public void a(ElementList<StringValue> value)
    {
        this.Attributes[3] = value;
    }

    /// <summary>The pane attribute.</summary>
    public EnumConverter<CornerPosition2> a()
    {
        return this.Attributes[0] as EnumConverter<CornerPosition2>;
    }

    /// <summary>The activeCell attribute.</summary>
    public StringValue b()
    {
        return this.Attributes[1] as StringValue;
    }

    /// <summary>The activeCellId attribute.</summary>
    public UIntValue c()
    {
        return this.Attributes[2] as UIntValue;
    }

    /// <summary>The sqref attribute.</summary>
    public ElementList<StringValue> g()
    {
        return this.Attributes[3] as ElementList<StringValue>;
    }
}
