/// <summary>
/// The protectedRange element (ProtectedRange of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class ProtectedRangeXml : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "password", "algorithmName", "hashValue", "saltValue", "spinCount", "sqref", "name", "securityDescriptor" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0, 0, 0, 0, 0 };

    public ProtectedRangeXml()
    {
    }

    public ProtectedRangeXml(params XmlNode[] children)
        : base(children)
    {
    }

    public ProtectedRangeXml(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ProtectedRangeXml(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "protectedRange"; }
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
                    case 0: return new CellFormatElement();
                    case 1: case 6: case 7: return new StringValue();
                    case 2: case 3: return new Base64Value();
                    case 4: return new UIntValue();
                    case 5: return new ElementList<StringValue>();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ProtectedRangeXml>(deep);
    }

    /// <summary>Sets name.</summary>
    public void c(StringValue value)
    {
        this.Attributes[6] = value;
    }

    /// <summary>Sets password (hex).</summary>
    public void a(CellFormatElement value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets algorithmName.</summary>
    public void b(StringValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets hashValue.</summary>
    public void b(Base64Value value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>Sets saltValue.</summary>
    public void a(Base64Value value)
    {
        this.Attributes[3] = value;
    }

    /// <summary>Sets spinCount.</summary>
    public void a(UIntValue value)
    {
        this.Attributes[4] = value;
    }

    /// <summary>Sets sqref.</summary>
    public void a(ElementList<StringValue> value)
    {
        this.Attributes[5] = value;
    }

    /// <summary>Sets securityDescriptor.</summary>
    public void a(StringValue value)
    {
        this.Attributes[7] = value;
    }

    /// <summary>The password attribute.</summary>
    public StringValue a()
    {
        return this.Attributes[0] as StringValue;
    }

    /// <summary>The algorithmName attribute.</summary>
    public StringValue b()
    {
        return this.Attributes[1] as StringValue;
    }

    /// <summary>The hashValue attribute.</summary>
    public Base64Value p()
    {
        return this.Attributes[2] as Base64Value;
    }

    /// <summary>The saltValue attribute.</summary>
    public Base64Value j()
    {
        return this.Attributes[3] as Base64Value;
    }

    /// <summary>The spinCount attribute.</summary>
    public UIntValue n()
    {
        return this.Attributes[4] as UIntValue;
    }

    /// <summary>The sqref attribute.</summary>
    public ElementList<StringValue> c()
    {
        return this.Attributes[5] as ElementList<StringValue>;
    }

    /// <summary>The name attribute.</summary>
    public StringValue o()
    {
        return this.Attributes[6] as StringValue;
    }

    /// <summary>The securityDescriptor attribute.</summary>
    public StringValue g()
    {
        return this.Attributes[7] as StringValue;
    }
}
