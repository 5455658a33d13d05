/// <summary>
/// The inputCells element (InputCells of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class FontProperties : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "r", "deleted", "undone", "val", "numFmtId" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0, 0 };

    public FontProperties()
    {
    }

    public FontProperties(params XmlNode[] children)
        : base(children)
    {
    }

    public FontProperties(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public FontProperties(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "inputCells"; }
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
                    case 0: case 3: return new StringValue();
                    case 1: case 2: return new BoolValue();
                    case 4: return new UIntValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<FontProperties>(deep);
    }

    /// <summary>Sets r.</summary>
    public void b(StringValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets deleted.</summary>
    public void b(BoolValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets undone.</summary>
    public void a(BoolValue value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>Sets val.</summary>
    public void a(StringValue value)
    {
        this.Attributes[3] = value;
    }

    /// <summary>Sets numFmtId.</summary>
    public void a(UIntValue value)
    {
        this.Attributes[4] = value;
    }

    /// <summary>The r attribute.</summary>
    public StringValue b()
    {
        return this.Attributes[0] as StringValue;
    }

    /// <summary>The deleted attribute.</summary>
    public BoolValue g()
    {
        return this.Attributes[1] as BoolValue;
    }

    /// <summary>The undone attribute.</summary>
    public BoolValue a()
    {
        return this.Attributes[2] as BoolValue;
    }

    /// <summary>The val attribute.</summary>
    public StringValue j()
    {
        return this.Attributes[3] as StringValue;
    }

    /// <summary>The numFmtId attribute.</summary>
    public UIntValue c()
    {
        return this.Attributes[4] as UIntValue;
    }
}
