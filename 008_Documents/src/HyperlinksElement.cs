/// <summary>
/// The hyperlinks element (Hyperlinks of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class HyperlinksElement : CompositeSchemaElement
{
    /// <summary>
    /// Both tables are empty, so the element has no attributes and any attribute lookup falls to
    /// the base.
    /// </summary>
    private static readonly string[] attributeNames = {  };
    private static readonly byte[] attributeNamespaces = {  };

    public HyperlinksElement()
    {
    }

    public HyperlinksElement(params XmlNode[] children)
        : base(children)
    {
    }

    public HyperlinksElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public HyperlinksElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "hyperlinks"; }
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
        // Only a hyperlink child in namespace id 22 becomes a HyperlinkNode, which is how each
        // entry in the collection gets its typed accessors; any other name or namespace is left to
        // the base factory.
        if (namespaceId == 22)
        {
            switch (localName)
            {
                case "hyperlink": return new HyperlinkNode();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        // Passes its own type so that the base helper builds the clone as a HyperlinksElement.
        return this.CloneElement<HyperlinksElement>(deep);
    }
}
