/// <summary>
/// The customFilter element (CustomFilter of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class CustomFilterElement : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "operator", "val" };
    private static readonly byte[] attributeNamespaces = { 0, 0 };

    public CustomFilterElement()
    {
    }

    public CustomFilterElement(params XmlNode[] children)
        : base(children)
    {
    }

    public CustomFilterElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public CustomFilterElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "customFilter"; }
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
                    case 0: return new EnumConverter<ComparisonOperator3>();
                    case 1: return new StringValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<CustomFilterElement>(deep);
    }

    /// <summary>Sets operator.</summary>
    public void SetOperator(EnumConverter<ComparisonOperator3> value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets val.</summary>
    public void SetVal(StringValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>The operator attribute.</summary>
    public EnumConverter<ComparisonOperator3> Operator()
    {
        return this.Attributes[0] as EnumConverter<ComparisonOperator3>;
    }

    /// <summary>The val attribute.</summary>
    public StringValue Val()
    {
        return this.Attributes[1] as StringValue;
    }
}
