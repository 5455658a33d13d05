/// <summary>
/// The c element (CalculationCell of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class SheetPrElement : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "r", "i", "s", "l", "t", "a" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0, 0, 0 };

    public SheetPrElement()
    {
    }

    public SheetPrElement(params XmlNode[] children)
        : base(children)
    {
    }

    public SheetPrElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public SheetPrElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "c"; }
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
                    case 0: return new StringValue();
                    case 1: return new IntConverter();
                    case 2: case 3: case 4: case 5: return new BoolValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<SheetPrElement>(deep);
    }

    /// <summary>Sets r.</summary>
    public void a(StringValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets i.</summary>
    public void a(IntConverter value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets s.</summary>
    public void b(BoolValue value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>Sets l.</summary>
    public void c(BoolValue value)
    {
        this.Attributes[3] = value;
    }

    /// <summary>Sets t.</summary>
    public void a(BoolValue value)
    {
        this.Attributes[4] = value;
    }

    /// <summary>Sets a.</summary>
    public void d(BoolValue value)
    {
        this.Attributes[5] = value;
    }

    /// <summary>The r attribute.</summary>
    public StringValue g()
    {
        return this.Attributes[0] as StringValue;
    }

    /// <summary>The i attribute.</summary>
    public IntConverter c()
    {
        return this.Attributes[1] as IntConverter;
    }

    /// <summary>The s attribute.</summary>
    public BoolValue j()
    {
        return this.Attributes[2] as BoolValue;
    }

    /// <summary>The l attribute.</summary>
    public BoolValue n()
    {
        return this.Attributes[3] as BoolValue;
    }

    /// <summary>The t attribute.</summary>
    public BoolValue a()
    {
        return this.Attributes[4] as BoolValue;
    }

    /// <summary>The a attribute.</summary>
    public BoolValue b()
    {
        return this.Attributes[5] as BoolValue;
    }
}
