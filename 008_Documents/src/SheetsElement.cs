/// <summary>
/// The sheet element (Sheet of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class SheetsElement : CompositeSchemaElement
{
    /// <summary>
    /// Entry i here pairs with entry i of attributeNamespaces, and i is also the Attributes slot
    /// the accessors below use. Reordering either array means updating the switch in
    /// CreateAttribute and every accessor index.
    /// </summary>
    private static readonly string[] attributeNames = { "name", "sheetId", "state", "id" };
    /// <summary>
    /// Only "id" needs namespace 19; the other three names match only when unqualified, with
    /// namespace 0.
    /// </summary>
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 19 };

    public SheetsElement()
    {
    }

    public SheetsElement(params XmlNode[] children)
        : base(children)
    {
    }

    public SheetsElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public SheetsElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "sheet"; }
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
            // Both parts must match, so "id" arriving with namespace 0 skips index 3 and falls
            // through to the base class.
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    // Example: "sheetId" in namespace 0 stops the scan at i = 1 and yields a
                    // UIntValue.
                    case 0: case 3: return new StringValue();
                    case 1: return new UIntValue();
                    case 2: return new EnumConverter<Visibility2>();
                }
            }
        }
        // Reached for any name or namespace pair that is not in the table.
        return base.CreateAttribute(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        // The concrete type argument makes the copy a SheetsElement rather than a base element.
        return this.CloneElement<SheetsElement>(deep);
    }

    /// <summary>Sets name.</summary>
    public void b(StringValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets sheetId.</summary>
    public void a(UIntValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets state.</summary>
    public void a(EnumConverter<Visibility2> value)
    {
        // Overloads are picked by argument type, so a(StringValue) fills slot 3 while
        // b(StringValue) fills slot 0. A bare null argument is ambiguous among the a overloads and
        // needs a cast.
        this.Attributes[2] = value;
    }

    /// <summary>Sets id.</summary>
    public void a(StringValue value)
    {
        this.Attributes[3] = value;
    }

    /// <summary>The name attribute.</summary>
    public StringValue g()
    {
        // The as cast yields null when the slot holds null or a value of another type.
        return this.Attributes[0] as StringValue;
    }

    /// <summary>The sheetId attribute.</summary>
    public UIntValue b()
    {
        return this.Attributes[1] as UIntValue;
    }

    /// <summary>The state attribute.</summary>
    public EnumConverter<Visibility2> a()
    {
        return this.Attributes[2] as EnumConverter<Visibility2>;
    }

    /// <summary>The id attribute.</summary>
    public StringValue c()
    {
        return this.Attributes[3] as StringValue;
    }
}
