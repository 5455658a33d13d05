/// <summary>
/// The numFmt element (NumberingFormat of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class NumberFormatElement2 : CompositeSchemaElement
{
    /// <summary>
    /// Attribute slots: numFmtId is Attributes[0] and formatCode Attributes[1], the reverse of the
    /// chart numFmt, whose formatCode sits in slot 0.
    /// </summary>
    private static readonly string[] attributeNames = { "numFmtId", "formatCode" };
    /// <summary>
    /// Both attributes are unqualified, namespace id 0.
    /// </summary>
    private static readonly byte[] attributeNamespaces = { 0, 0 };

    public NumberFormatElement2()
    {
    }

    public NumberFormatElement2(params XmlNode[] children)
        : base(children)
    {
    }

    public NumberFormatElement2(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public NumberFormatElement2(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "numFmt"; }
    }

    internal override byte NamespaceId
    {
        // Id 22, the SpreadsheetML main URI, is what sets this numFmt apart from the chart element
        // of the same name.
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
        // "numFmtId" in namespace 0 gives a UIntValue and "formatCode" a StringValue; anything
        // else goes to base.CreateAttribute.
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new UIntValue();
                    case 1: return new StringValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<NumberFormatElement2>(deep);
    }

    /// <summary>Sets numFmtId.</summary>
    public void a(UIntValue value)
    {
        // The two a setters differ only by parameter type: a UIntValue goes to slot 0, a
        // StringValue to slot 1.
        this.Attributes[0] = value;
    }

    /// <summary>Sets formatCode.</summary>
    public void a(StringValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>The numFmtId attribute.</summary>
    public UIntValue b()
    {
        // Reads slot 0; null unless it holds a UIntValue.
        return this.Attributes[0] as UIntValue;
    }

    /// <summary>The formatCode attribute.</summary>
    public StringValue a()
    {
        // Reads slot 1, the slot a(StringValue) writes; null unless it holds a StringValue.
        return this.Attributes[1] as StringValue;
    }
}
