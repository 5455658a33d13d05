/// <summary>
/// The proxy element (Proxy, namespace 27); its accessors carry the
/// converters' names.
/// </summary>
internal class NumberingElement : ContainerElement
{
    /// <summary>
    /// Attribute slots 0 to 3 are start, end, idref and connectloc; the accessors below are tied to
    /// these by slot, not by name.
    /// </summary>
    private static readonly string[] attributeNames = { "start", "end", "idref", "connectloc" };
    /// <summary>
    /// All four attributes are unqualified, namespace id 0.
    /// </summary>
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0 };

    public NumberingElement()
    {
    }

    public override string ElementName
    {
        get { return "proxy"; }
    }

    internal override byte NamespaceId
    {
        // Id 27, which NamespaceTable lists with the prefix o.
        get { return 27; }
    }

    internal override string[] AttributeNames
    {
        get { return attributeNames; }
    }

    internal override byte[] AttributeFlags
    {
        get { return attributeNamespaces; }
    }

    internal override ChildElement CreateChild(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    // Stacked labels: start and end both get a BoolConverter, idref a StringValue
                    // and connectloc an IntConverter; e.g. "end" in namespace 0 gives i = 1 and a
                    // BoolConverter.
                    case 0: case 1: return new BoolConverter();
                    case 2: return new StringValue();
                    case 3: return new IntConverter();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<NumberingElement>(deep);
    }

    /// <summary>Sets start.</summary>
    public void SetDefault(BoolConverter value)
    {
        // SetDefault writes slot 0, the start attribute; SetActive below writes slot 1, end.
        this.Attributes[0] = value;
    }

    /// <summary>Sets end.</summary>
    public void SetActive(BoolConverter value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets idref.</summary>
    public void SetLabel(StringValue value)
    {
        // SetLabel stores idref in slot 2 and SetCount below stores connectloc in slot 3.
        this.Attributes[2] = value;
    }

    /// <summary>Sets connectloc.</summary>
    public void SetCount(IntConverter value)
    {
        this.Attributes[3] = value;
    }

    /// <summary>The start attribute.</summary>
    public BoolConverter DefaultAttribute()
    {
        // Each getter reads the slot its matching setter writes and returns null if that slot is
        // empty or holds another type.
        return this.Attributes[0] as BoolConverter;
    }

    /// <summary>The end attribute.</summary>
    public BoolConverter ActiveAttribute()
    {
        return this.Attributes[1] as BoolConverter;
    }

    /// <summary>The idref attribute.</summary>
    public StringValue LabelAttribute()
    {
        return this.Attributes[2] as StringValue;
    }

    /// <summary>The connectloc attribute.</summary>
    public IntConverter CountAttribute()
    {
        return this.Attributes[3] as IntConverter;
    }
}
