/// <summary>
/// The protection element (Protection of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class ProtectionElement : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "locked", "hidden" };
    private static readonly byte[] attributeNamespaces = { 0, 0 };

    public ProtectionElement()
    {
    }

    public ProtectionElement(params XmlNode[] children)
        : base(children)
    {
    }

    public ProtectionElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ProtectionElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "protection"; }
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
                    case 0: case 1: return new BoolValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ProtectionElement>(deep);
    }

    /// <summary>Sets locked.</summary>
    public void b(BoolValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets hidden.</summary>
    public void a(BoolValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>The locked attribute.</summary>
    public BoolValue a()
    {
        return this.Attributes[0] as BoolValue;
    }

    /// <summary>The hidden attribute.</summary>
    public BoolValue b()
    {
        return this.Attributes[1] as BoolValue;
    }
}
