/// <summary>
/// The dataBar element (DataBar of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class DataBarElement : CompositeSchemaElement
{
    /// <summary>
    /// Slots are minLength 0, maxLength 1 and showValue 2. Each setter and getter below indexes
    /// Attributes by these positions, so this order and those indices must stay in step.
    /// </summary>
    private static readonly string[] attributeNames = { "minLength", "maxLength", "showValue" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0 };

    public DataBarElement()
    {
    }

    public DataBarElement(params XmlNode[] children)
        : base(children)
    {
    }

    public DataBarElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public DataBarElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "dataBar"; }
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

    /// <summary>
    /// The loop picks the index where the name and namespace id both match. ("maxLength", 0) stops
    /// at i = 1 and shares case 0's branch, yielding a UIntValue; ("showValue", 0) stops at i = 2
    /// and yields a BoolValue. Any other name goes to the base method.
    /// </summary>
    internal override ChildElement CreateAttribute(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: case 1: return new UIntValue();
                    case 2: return new BoolValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    /// <summary>
    /// Only cfvo and color under namespace id 22 are typed here, as ConditionalFormatValueElement
    /// and ColorElement. Other names and ids reach the base method.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 22)
        {
            switch (localName)
            {
                case "cfvo": return new ConditionalFormatValueElement();
                case "color": return new ColorElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        // The copy keeps the DataBarElement type; deep is passed on unchanged.
        return this.CloneElement<DataBarElement>(deep);
    }

    /// <summary>Sets minLength.</summary>
    public void SetMinLength(UIntValue value)
    {
        // Setters replace the slot value without any check; minLength and maxLength are not
        // compared with each other here.
        this.Attributes[0] = value;
    }

    /// <summary>Sets maxLength.</summary>
    public void SetMaxLength(UIntValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets showValue.</summary>
    public void SetShowValue(BoolValue value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>The minLength attribute.</summary>
    public UIntValue MinLength()
    {
        // Returns null when the slot is empty or its value is not a UIntValue; the other two
        // getters behave the same way for their own slots.
        return this.Attributes[0] as UIntValue;
    }

    /// <summary>The maxLength attribute.</summary>
    public UIntValue MaxLength()
    {
        return this.Attributes[1] as UIntValue;
    }

    /// <summary>The showValue attribute.</summary>
    public BoolValue ShowValue()
    {
        return this.Attributes[2] as BoolValue;
    }
}
