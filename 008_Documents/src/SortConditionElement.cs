/// <summary>
/// The sortCondition element (SortCondition of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class SortConditionElement : CompositeSchemaElement
{
    /// <summary>
    /// This is the slot order for all seven attributes. Each property below reads and writes
    /// Attributes at this same index, so reordering the array without the switch and the properties
    /// would attach values to the wrong attributes.
    /// </summary>
    private static readonly string[] attributeNames = { "descending", "sortBy", "ref", "customList", "dxfId", "iconSet", "iconId" };
    /// <summary>
    /// Every attribute uses namespace id 0, so a known name arriving with any other id finds no
    /// match in the loop.
    /// </summary>
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0, 0, 0, 0 };

    public SortConditionElement()
    {
    }

    public SortConditionElement(params XmlNode[] children)
        : base(children)
    {
    }

    public SortConditionElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public SortConditionElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "sortCondition"; }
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
    /// Finds the index whose name and namespace both match and creates the value type for that
    /// slot. For example, "dxfId" with id 0 matches at i = 4 and returns a UIntValue, the same type
    /// FormatId casts to. Unmatched pairs go to the base class.
    /// </summary>
    internal override ChildElement CreateAttribute(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new BoolValue();
                    case 1: return new EnumConverter<DataBarFill>();
                    // ref and customList, slots 2 and 3, both hold plain text.
                    case 2: case 3: return new StringValue();
                    // dxfId and iconId, slots 4 and 6, share the unsigned integer type.
                    case 4: case 6: return new UIntValue();
                    case 5: return new EnumConverter<IconSetType3>();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<SortConditionElement>(deep);
    }

    /// <summary>The descending attribute.</summary>
    public BoolValue Descending
    {
        // Null when the slot is empty or holds another type, because the as cast does not throw.
        get { return this.Attributes[0] as BoolValue; }
        set { this.Attributes[0] = value; }
    }

    /// <summary>The sortBy attribute.</summary>
    public EnumConverter<DataBarFill> SortBy
    {
        get { return this.Attributes[1] as EnumConverter<DataBarFill>; }
        set { this.Attributes[1] = value; }
    }

    /// <summary>The ref attribute.</summary>
    public StringValue Reference
    {
        get { return this.Attributes[2] as StringValue; }
        set { this.Attributes[2] = value; }
    }

    /// <summary>The customList attribute.</summary>
    public StringValue CustomList
    {
        get { return this.Attributes[3] as StringValue; }
        set { this.Attributes[3] = value; }
    }

    /// <summary>The dxfId attribute.</summary>
    public UIntValue FormatId
    {
        // Slot 4 is "dxfId" in attributeNames, which is why FormatId reads index 4 even though its
        // name differs.
        get { return this.Attributes[4] as UIntValue; }
        set { this.Attributes[4] = value; }
    }

    /// <summary>The iconSet attribute.</summary>
    public EnumConverter<IconSetType3> IconSet
    {
        get { return this.Attributes[5] as EnumConverter<IconSetType3>; }
        set { this.Attributes[5] = value; }
    }

    /// <summary>The iconId attribute.</summary>
    public UIntValue IconId
    {
        get { return this.Attributes[6] as UIntValue; }
        set { this.Attributes[6] = value; }
    }
}
