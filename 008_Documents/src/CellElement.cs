/// <summary>
/// The c element (Cell of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class CellElement : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "r", "s", "t", "cm", "vm", "ph" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0, 0, 0 };

    public CellElement()
    {
    }

    public CellElement(params XmlNode[] children)
        : base(children)
    {
    }

    public CellElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public CellElement(string outerXml)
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
                    case 1: case 3: case 4: return new UIntValue();
                    case 2: return new EnumConverter<CellDataType>();
                    case 5: return new BoolValue();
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
                case "f": return new CellFormulaElement();
                case "is": return new InlineStringNode();
                case "v": return new CellValueElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<CellElement>(deep);
    }

    /// <summary>Sets r.</summary>
    public void a(StringValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets s.</summary>
    public void a(UIntValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets t.</summary>
    public void a(EnumConverter<CellDataType> value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>Sets cm.</summary>
    public void b(UIntValue value)
    {
        this.Attributes[3] = value;
    }

    /// <summary>Sets vm.</summary>
    public void c(UIntValue value)
    {
        this.Attributes[4] = value;
    }

    /// <summary>Sets ph.</summary>
    public void a(BoolValue value)
    {
        this.Attributes[5] = value;
    }

    /// <summary>The r attribute.</summary>
    public StringValue n()
    {
        return this.Attributes[0] as StringValue;
    }

    /// <summary>The s attribute.</summary>
    public UIntValue j()
    {
        return this.Attributes[1] as UIntValue;
    }

    /// <summary>The t attribute.</summary>
    public EnumConverter<CellDataType> a()
    {
        return this.Attributes[2] as EnumConverter<CellDataType>;
    }

    /// <summary>The cm attribute.</summary>
    public UIntValue b()
    {
        return this.Attributes[3] as UIntValue;
    }

    /// <summary>The vm attribute.</summary>
    public UIntValue c()
    {
        return this.Attributes[4] as UIntValue;
    }

    /// <summary>The ph attribute.</summary>
    public BoolValue q()
    {
        return this.Attributes[5] as BoolValue;
    }
}
