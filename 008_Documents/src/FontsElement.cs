/// <summary>
/// The fonts element (Fonts of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class FontsElement : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "count", "knownFonts" };
    private static readonly byte[] attributeNamespaces = { 0, 55 };

    public FontsElement()
    {
    }

    public FontsElement(params XmlNode[] children)
        : base(children)
    {
    }

    public FontsElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public FontsElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "fonts"; }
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
                    case 0: return new UIntValue();
                    case 1: return new BoolValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 22)
        {
            switch (localName)
            {
                case "font": return new FontElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<FontsElement>(deep);
    }

    /// <summary>Sets count.</summary>
    public void a(UIntValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets knownFonts.</summary>
    public void a(BoolValue value)
    {
        this.Attributes[1] = value;
    }

    /// <summary>The knownFonts attribute.</summary>
    public BoolValue b()
    {
        return this.Attributes[1] as BoolValue;
    }
}
