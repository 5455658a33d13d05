/// <summary>
/// The c element (Cell of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class CellContext : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "r", "s", "t", "cm", "vm", "ph" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0, 0, 0 };

    public CellContext()
    {
    }

    public CellContext(params XmlNode[] children)
        : base(children)
    {
    }

    public CellContext(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public CellContext(string outerXml)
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
                    case 0: case 2: return new StringValue();
                    case 1: case 3: case 4: return new UIntValue();
                    case 5: return new BoolValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<CellContext>(deep);
    }

    /// <summary>Sets s.</summary>
    public void a(UIntValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>The vm attribute.</summary>
    public UIntValue a()
    {
        return this.Attributes[4] as UIntValue;
    }

    /// <summary>The ph attribute.</summary>
    public BoolValue p()
    {
        return this.Attributes[5] as BoolValue;
    }
}
