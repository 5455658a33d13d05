/// <summary>
/// The borders element (Borders of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class BordersElement : CompositeSchemaElement
{
    /// <summary>
    /// count is the only attribute, so its position 0 is the Attributes slot that a writes.
    /// </summary>
    private static readonly string[] attributeNames = { "count" };
    private static readonly byte[] attributeNamespaces = { 0 };

    public BordersElement()
    {
    }

    public BordersElement(params XmlNode[] children)
        : base(children)
    {
    }

    public BordersElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public BordersElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "borders"; }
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
        // count is accepted only with namespace id 0, as attributeNamespaces gives. Any other name
        // or namespace drops to the base.
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    // count parses as an unsigned integer value.
                    case 0: return new UIntValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        // Children are recognized only in namespace 22, the same id this element reports as its
        // NamespaceId.
        if (namespaceId == 22)
        {
            switch (localName)
            {
                // Each border child becomes a BorderElement. Other names, or border under another
                // namespace id, go to the base.
                case "border": return new BorderElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<BordersElement>(deep);
    }

    /// <summary>Sets count.</summary>
    public void a(UIntValue value)
    {
        // Writes slot 0, the same slot that count resolves to in CreateAttribute.
        this.Attributes[0] = value;
    }
}
