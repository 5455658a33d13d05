/// <summary>
/// The commentList element (CommentList of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class CommentListElement : CompositeSchemaElement
{
    private static readonly string[] attributeNames = {  };
    private static readonly byte[] attributeNamespaces = {  };

    public CommentListElement()
    {
    }

    public CommentListElement(params XmlNode[] children)
        : base(children)
    {
    }

    public CommentListElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public CommentListElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "commentList"; }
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
                case "comment": return new CommentElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<CommentListElement>(deep);
    }
}
