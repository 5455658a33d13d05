/// <summary>
/// The indexedColors element (IndexedColors of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class IndexedColorsElement : CompositeSchemaElement
{
    private static readonly string[] attributeNames = {  };
    private static readonly byte[] attributeNamespaces = {  };

    public IndexedColorsElement()
    {
    }

    public IndexedColorsElement(params XmlNode[] children)
        : base(children)
    {
    }

    public IndexedColorsElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public IndexedColorsElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "indexedColors"; }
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

    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 22)
        {
            switch (localName)
            {
                case "rgbColor": return new RgbColorNode();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<IndexedColorsElement>(deep);
    }
}
