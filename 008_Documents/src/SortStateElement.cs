/// <summary>
/// The sortState element (SortState of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class SortStateElement : CompositeSchemaElement
{
    /// <summary>
    /// Slot order is columnSort 0, caseSensitive 1, sortMethod 2 and ref 3. The switch in
    /// CreateAttribute and the four properties use these same indices.
    /// </summary>
    private static readonly string[] attributeNames = { "columnSort", "caseSensitive", "sortMethod", "ref" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0 };

    public SortStateElement()
    {
    }

    public SortStateElement(params XmlNode[] children)
        : base(children)
    {
    }

    public SortStateElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public SortStateElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "sortState"; }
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
    /// Matches name and namespace id together. "caseSensitive" with id 0 stops at i = 1, which
    /// shares the BoolValue branch with columnSort. Any unmatched pair goes to the base class.
    /// </summary>
    internal override ChildElement CreateAttribute(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: case 1: return new BoolValue();
                    case 2: return new EnumConverter<SortMethod2>();
                    case 3: return new StringValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    /// <summary>
    /// Child elements are resolved apart from attributes. Only "sortCondition" under id 22 is built
    /// here, as a SortConditionElement; every other name or id is left to the base class.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 22)
        {
            switch (localName)
            {
                case "sortCondition": return new SortConditionElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<SortStateElement>(deep);
    }

    /// <summary>The columnSort attribute.</summary>
    public BoolValue ColumnSort
    {
        get { return this.Attributes[0] as BoolValue; }
        set { this.Attributes[0] = value; }
    }

    /// <summary>The caseSensitive attribute.</summary>
    public BoolValue CaseSensitive
    {
        get { return this.Attributes[1] as BoolValue; }
        set { this.Attributes[1] = value; }
    }

    /// <summary>The sortMethod attribute.</summary>
    public EnumConverter<SortMethod2> SortMethod
    {
        // Null when sortMethod is absent or the slot holds a value of another type.
        get { return this.Attributes[2] as EnumConverter<SortMethod2>; }
        set { this.Attributes[2] = value; }
    }

    /// <summary>The ref attribute.</summary>
    public StringValue Reference
    {
        get { return this.Attributes[3] as StringValue; }
        set { this.Attributes[3] = value; }
    }
}
