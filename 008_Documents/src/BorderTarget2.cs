/// <summary>
/// The textbox element (TextBox, namespace 26); its accessors carry the
/// converters' names.
/// </summary>
internal class BorderTarget2 : CompositeSchemaElement
{
    /// <summary>
    /// Attribute local names in slot order. Position i here is also the index into Attributes that
    /// the accessors below use, so inserting or reordering an entry shifts every accessor.
    /// </summary>
    private static readonly string[] attributeNames = { "id", "style", "inset", "singleclick" };
    /// <summary>
    /// Namespace id for each attribute, paired by position with attributeNames, so both arrays must
    /// keep the same length. The three unprefixed attributes carry 0 and singleclick carries 27.
    /// </summary>
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 27 };
    /// <summary>
    /// The only child name, paired by position with childNamespaces.
    /// </summary>
    private static readonly string[] childNames = { "txbxContent" };
    private static readonly byte[] childNamespaces = { 23 };

    public BorderTarget2()
    {
    }

    public BorderTarget2(params XmlNode[] children)
        : base(children)
    {
    }

    public BorderTarget2(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public BorderTarget2(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "textbox"; }
    }

    internal override byte NamespaceId
    {
        get { return 26; }
    }

    internal override string[] AttributeNames
    {
        get { return attributeNames; }
    }

    internal override byte[] AttributeFlags
    {
        get { return attributeNamespaces; }
    }

    internal override string[] ChildNames
    {
        get { return childNames; }
    }

    internal override byte[] ChildKinds
    {
        get { return childNamespaces; }
    }

    internal override ChildElement CreateAttribute(byte namespaceId, string localName)
    {
        // A match needs both the local name and the namespace id. For example, (0, "style") stops
        // at i = 1 and yields a StringValue, while (0, "singleclick") matches no entry because
        // that slot expects 27.
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: case 1: case 2: return new StringValue();
                    // Only singleclick, the attribute in namespace 27, parses as a BoolConverter2.
                    case 3: return new BoolConverter2();
                }
            }
        }
        // Reached for any pair not in the tables, including a listed name that arrives with a
        // different namespace id.
        return base.CreateAttribute(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        // Passes this class as the type argument, so a class copied from this one must change the
        // argument too.
        return this.CloneElement<BorderTarget2>(deep);
    }

    /// <summary>Sets id.</summary>
    public void c(StringValue value)
    {
        // Setters and getters share slot numbers, not method names. c writes slot 0, and the
        // parameterless b reads it back.
        this.Attributes[0] = value;
    }

    /// <summary>Sets style.</summary>
    public void b(StringValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets inset.</summary>
    public void a(StringValue value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>Sets singleclick.</summary>
    public void a(BoolConverter2 value)
    {
        // The a overloads differ only by parameter type: a(StringValue) writes slot 2 and
        // a(BoolConverter2) writes slot 3.
        this.Attributes[3] = value;
    }

    /// <summary>The id attribute.</summary>
    public StringValue b()
    {
        return this.Attributes[0] as StringValue;
    }

    /// <summary>The style attribute.</summary>
    public StringValue g()
    {
        return this.Attributes[1] as StringValue;
    }

    /// <summary>The inset attribute.</summary>
    public StringValue a()
    {
        return this.Attributes[2] as StringValue;
    }

    /// <summary>The singleclick attribute.</summary>
    public BoolConverter2 c()
    {
        // The as cast yields null when slot 3 holds null or any object that is not a
        // BoolConverter2.
        return this.Attributes[3] as BoolConverter2;
    }
}
