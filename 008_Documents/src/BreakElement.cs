/// <summary>
/// The brk element (Break of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class BreakElement : CompositeSchemaElement
{
    /// <summary>
    /// Five attributes, with positions 0 to 4 as the Attributes slots the accessors below use.
    /// </summary>
    private static readonly string[] attributeNames = { "id", "min", "max", "man", "pt" };
    /// <summary>
    /// All ids are 0, so every attribute matches only when it has no namespace.
    /// </summary>
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0, 0 };

    public BreakElement()
    {
    }

    public BreakElement(params XmlNode[] children)
        : base(children)
    {
    }

    public BreakElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public BreakElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "brk"; }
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
            // For example, ("min", 0) matches at i = 1, and the switch maps that index to a
            // UIntValue.
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    // id, min and max, at indexes 0 to 2, are unsigned integer values.
                    case 0: case 1: case 2: return new UIntValue();
                    // man and pt, at indexes 3 and 4, are boolean values.
                    case 3: case 4: return new BoolValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<BreakElement>(deep);
    }

    /// <summary>Sets id.</summary>
    public void b(UIntValue value)
    {
        // Overloads are picked by parameter type as well as name: b(UIntValue) writes slot 0,
        // while b(BoolValue) writes slot 4.
        this.Attributes[0] = value;
    }

    /// <summary>Sets min.</summary>
    public void a(UIntValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets max.</summary>
    public void c(UIntValue value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>Sets man.</summary>
    public void a(BoolValue value)
    {
        // a(BoolValue) writes slot 3, whereas a(UIntValue) writes slot 1.
        this.Attributes[3] = value;
    }

    /// <summary>Sets pt.</summary>
    public void b(BoolValue value)
    {
        this.Attributes[4] = value;
    }

    /// <summary>The id attribute.</summary>
    public UIntValue c()
    {
        // Getter names do not follow their setters. c reads slot 0, which b(UIntValue) writes,
        // while c(UIntValue) writes slot 2.
        return this.Attributes[0] as UIntValue;
    }

    /// <summary>The min attribute.</summary>
    public UIntValue a()
    {
        return this.Attributes[1] as UIntValue;
    }

    /// <summary>The max attribute.</summary>
    public UIntValue g()
    {
        return this.Attributes[2] as UIntValue;
    }

    /// <summary>The man attribute.</summary>
    public BoolValue j()
    {
        // Returns null when slot 3 is null or holds something other than a BoolValue.
        return this.Attributes[3] as BoolValue;
    }

    /// <summary>The pt attribute.</summary>
    public BoolValue b()
    {
        // The parameterless b reads slot 4. Its signature keeps it apart from both b setters.
        return this.Attributes[4] as BoolValue;
    }
}
