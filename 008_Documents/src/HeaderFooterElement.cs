/// <summary>
/// The headerFooter element (HeaderFooter of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class HeaderFooterElement : CompositeSchemaElement
{
    /// <summary>
    /// Four flag attributes in slot order: d, b, c and a write slots 0 to 3, and a, c, n and b read
    /// them.
    /// </summary>
    private static readonly string[] attributeNames = { "differentOddEven", "differentFirst", "scaleWithDoc", "alignWithMargins" };
    /// <summary>
    /// All four ids are 0, so matching requires namespace id 0.
    /// </summary>
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0 };

    public HeaderFooterElement()
    {
    }

    public HeaderFooterElement(params XmlNode[] children)
        : base(children)
    {
    }

    public HeaderFooterElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public HeaderFooterElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "headerFooter"; }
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
                    // Every one of the four indices yields a BoolValue.
                    case 0: case 1: case 2: case 3: return new BoolValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    /// <summary>
    /// This class overrides no ChildNames, yet it still builds six header and footer children for
    /// namespace 22 here.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 22)
        {
            switch (localName)
            {
                case "evenFooter": return new EvenFooterElement();
                case "evenHeader": return new EvenHeaderElement();
                case "firstFooter": return new FirstFooterNode();
                case "firstHeader": return new FirstHeaderNode();
                case "oddFooter": return new OddFooterElement();
                case "oddHeader": return new OddHeaderElement();
            }
        }
        // Names outside those six, or any namespace other than 22, go to the base.
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<HeaderFooterElement>(deep);
    }

    /// <summary>Sets differentOddEven.</summary>
    public void d(BoolValue value)
    {
        // d(BoolValue) sets differentOddEven, which is read back through a().
        this.Attributes[0] = value;
    }

    /// <summary>Sets differentFirst.</summary>
    public void b(BoolValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>Sets scaleWithDoc.</summary>
    public void c(BoolValue value)
    {
        this.Attributes[2] = value;
    }

    /// <summary>Sets alignWithMargins.</summary>
    public void a(BoolValue value)
    {
        // a(BoolValue) writes alignWithMargins in slot 3, while a() reads differentOddEven from
        // slot 0.
        this.Attributes[3] = value;
    }

    /// <summary>The differentOddEven attribute.</summary>
    public BoolValue a()
    {
        // The getters return null when their slot is empty or holds a non-BoolValue.
        return this.Attributes[0] as BoolValue;
    }

    /// <summary>The differentFirst attribute.</summary>
    public BoolValue c()
    {
        // c() reads differentFirst from slot 1, which b(BoolValue) writes.
        return this.Attributes[1] as BoolValue;
    }

    /// <summary>The scaleWithDoc attribute.</summary>
    public BoolValue n()
    {
        return this.Attributes[2] as BoolValue;
    }

    /// <summary>The alignWithMargins attribute.</summary>
    public BoolValue b()
    {
        // b() reads alignWithMargins from slot 3, which a(BoolValue) writes.
        return this.Attributes[3] as BoolValue;
    }
}
