/// <summary>
/// The r element (PivotCacheRecord of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class RichTextRunXml : CompositeSchemaElement
{
    private static readonly string[] attributeNames = {  };
    private static readonly byte[] attributeNamespaces = {  };

    public RichTextRunXml()
    {
    }

    public RichTextRunXml(params XmlNode[] children)
        : base(children)
    {
    }

    public RichTextRunXml(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public RichTextRunXml(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "r"; }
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
                case "rPr": return new RunPropertiesNode();
                case "t": return new RichTextTextXml();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<RichTextRunXml>(deep);
    }
}
