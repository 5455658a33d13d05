/// <summary>
/// The pane element (Pane of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class PaneElement : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "xSplit", "ySplit", "topLeftCell", "activePane", "state" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0, 0 };

    public PaneElement()
    {
    }

    public PaneElement(params XmlNode[] children)
        : base(children)
    {
    }

    public PaneElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public PaneElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "pane"; }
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
                    case 0: case 1: return new DoubleValue2();
                    case 2: return new StringValue();
                    case 3: return new EnumConverter<CornerPosition2>();
                    case 4: return new EnumConverter<PaneState>();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<PaneElement>(deep);
    }

    /// <summary>Sets xSplit.</summary>
    public void b(DoubleValue2 value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets ySplit.</summary>
    public void a(DoubleValue2 value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets topLeftCell.</summary>
    public void a(StringValue value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>Sets activePane.</summary>
    public void a(EnumConverter<CornerPosition2> value)
    {
        this.Attributes[3] = value;
    }

    /// <summary>Sets state.</summary>
    public void a(EnumConverter<PaneState> value)
    {
        this.Attributes[4] = value;
    }

    /// <summary>The xSplit attribute.</summary>
    public DoubleValue2 j()
    {
        return this.Attributes[0] as DoubleValue2;
    }

    /// <summary>The ySplit attribute.</summary>
    public DoubleValue2 c()
    {
        return this.Attributes[1] as DoubleValue2;
    }

    /// <summary>The topLeftCell attribute.</summary>
    public StringValue a()
    {
        return this.Attributes[2] as StringValue;
    }

    /// <summary>The activePane attribute.</summary>
    public EnumConverter<CornerPosition2> g()
    {
        return this.Attributes[3] as EnumConverter<CornerPosition2>;
    }

    /// <summary>The state attribute.</summary>
    public EnumConverter<PaneState> b()
    {
        return this.Attributes[4] as EnumConverter<PaneState>;
    }
}
