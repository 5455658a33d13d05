/// <summary>
/// The colors element (Colors of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class ColorsContainer : CompositeSchemaElement
{
    private static readonly string[] attributeNames = {  };
    private static readonly byte[] attributeNamespaces = {  };

    public ColorsContainer()
    {
    }

    public ColorsContainer(params XmlNode[] children)
        : base(children)
    {
    }

    public ColorsContainer(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ColorsContainer(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "colors"; }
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
                case "indexedColors": return new IndexedColorsElement();
                case "mruColors": return new MruColorsElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ColorsContainer>(deep);
    }
}
