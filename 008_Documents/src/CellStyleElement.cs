/// <summary>
/// The cellStyle element (CellStyle of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class CellStyleElement : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "name", "xfId", "builtinId", "iLevel", "hidden", "customBuiltin" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0, 0, 0 };

    public CellStyleElement()
    {
    }

    public CellStyleElement(params XmlNode[] children)
        : base(children)
    {
    }

    public CellStyleElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public CellStyleElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "cellStyle"; }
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
                    case 1: case 2: case 3: return new UIntValue();
                    case 4: case 5: return new BoolValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<CellStyleElement>(deep);
    }

    /// <summary>Sets name.</summary>
    public void a(StringValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets xfId.</summary>
    public void c(UIntValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets builtinId.</summary>
    public void b(UIntValue value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>Sets iLevel.</summary>
    public void a(UIntValue value)
    {
        this.Attributes[3] = value;
    }

    /// <summary>Sets hidden.</summary>
    public void a(BoolValue value)
    {
        this.Attributes[4] = value;
    }

    /// <summary>Sets customBuiltin.</summary>
    public void b(BoolValue value)
    {
        this.Attributes[5] = value;
    }

    /// <summary>The name attribute.</summary>
    public StringValue n()
    {
        return this.Attributes[0] as StringValue;
    }

    /// <summary>The xfId attribute.</summary>
    public UIntValue b()
    {
        return this.Attributes[1] as UIntValue;
    }

    /// <summary>The builtinId attribute.</summary>
    public UIntValue j()
    {
        return this.Attributes[2] as UIntValue;
    }

    /// <summary>The iLevel attribute.</summary>
    public UIntValue o()
    {
        return this.Attributes[3] as UIntValue;
    }

    /// <summary>The hidden attribute.</summary>
    public BoolValue g()
    {
        return this.Attributes[4] as BoolValue;
    }

    /// <summary>The customBuiltin attribute.</summary>
    public BoolValue c()
    {
        return this.Attributes[5] as BoolValue;
    }
}
