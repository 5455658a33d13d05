/// <summary>
/// The phoneticPr element (PhoneticProperties of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class OptionalValuesModel : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "fontId", "type", "alignment" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0 };

    public OptionalValuesModel()
    {
    }

    public OptionalValuesModel(params XmlNode[] children)
        : base(children)
    {
    }

    public OptionalValuesModel(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public OptionalValuesModel(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "phoneticPr"; }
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
                    case 0: return new UIntValue();
                    case 1: return new EnumConverter<PhoneticType>();
                    case 2: return new EnumConverter<ParagraphAlignment>();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<OptionalValuesModel>(deep);
    }

    /// <summary>Sets fontId.</summary>
    public void a(UIntValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets type.</summary>
    public void a(EnumConverter<PhoneticType> value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets alignment.</summary>
    public void a(EnumConverter<ParagraphAlignment> value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>The fontId attribute.</summary>
    public UIntValue c()
    {
        return this.Attributes[0] as UIntValue;
    }

    /// <summary>The type attribute.</summary>
    public EnumConverter<PhoneticType> a()
    {
        return this.Attributes[1] as EnumConverter<PhoneticType>;
    }

    /// <summary>The alignment attribute.</summary>
    public EnumConverter<ParagraphAlignment> b()
    {
        return this.Attributes[2] as EnumConverter<ParagraphAlignment>;
    }
}
