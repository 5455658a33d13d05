/// <summary>
/// The patternFill element (PatternFill of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class PatternFillElement : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "patternType" };
    private static readonly byte[] attributeNamespaces = { 0 };

    public PatternFillElement()
    {
    }

    public PatternFillElement(params XmlNode[] children)
        : base(children)
    {
    }

    public PatternFillElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public PatternFillElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "patternFill"; }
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
                    case 0: return new EnumConverter<CellPattern>();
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
                case "bgColor": return new BackgroundColorXml();
                case "fgColor": return new ColorTarget();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<PatternFillElement>(deep);
    }

    /// <summary>Sets patternType.</summary>
    public void a(EnumConverter<CellPattern> value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>The patternType attribute.</summary>
    public EnumConverter<CellPattern> c()
    {
        return this.Attributes[0] as EnumConverter<CellPattern>;
    }
}
