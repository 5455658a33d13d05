/// <summary>
/// The cfvo element (ConditionalFormatValueObject of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class ConditionalFormatValueElement : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "type", "val", "gte", "value" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0 };

    public ConditionalFormatValueElement()
    {
    }

    public ConditionalFormatValueElement(params XmlNode[] children)
        : base(children)
    {
    }

    public ConditionalFormatValueElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ConditionalFormatValueElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "cfvo"; }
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
                    case 0: return new EnumConverter<ValueType>();
                    case 1: case 3: return new StringValue();
                    case 2: return new BoolValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ConditionalFormatValueElement>(deep);
    }

    /// <summary>Sets type.</summary>
    public void Type(EnumConverter<ValueType> value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets gte.</summary>
    public void GreaterThanOrEqual(BoolValue value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>The type attribute.</summary>
    public EnumConverter<ValueType> Type()
    {
        return this.Attributes[0] as EnumConverter<ValueType>;
    }

    /// <summary>The val attribute.</summary>
    public StringValue Val()
    {
        return this.Attributes[1] as StringValue;
    }

    /// <summary>The gte attribute.</summary>
    public BoolValue GreaterThanOrEqual()
    {
        return this.Attributes[2] as BoolValue;
    }

    /// <summary>The value attribute.</summary>
    public StringValue Value
    {
        get { return this.Attributes[3] as StringValue; }
        set { this.Attributes[3] = value; }
    }
}
