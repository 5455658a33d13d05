/// <summary>
/// The authors element (Authors of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class AuthorsElement : CompositeSchemaElement
{
    /// <summary>
    /// Both arrays are empty, so this class declares no attributes. AttributeNames and
    /// AttributeFlags return these shared empty arrays.
    /// </summary>
    private static readonly string[] attributeNames = {  };
    private static readonly byte[] attributeNamespaces = {  };

    public AuthorsElement()
    {
    }

    public AuthorsElement(params XmlNode[] children)
        : base(children)
    {
    }

    public AuthorsElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public AuthorsElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "authors"; }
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
        // Only "author" in namespace id 22 gets a typed child, an AuthorElement. Each call returns
        // a new one, so repeated author tags stay separate.
        if (namespaceId == 22)
        {
            switch (localName)
            {
                case "author": return new AuthorElement();
            }
        }
        // Any other name, or any namespace other than 22, is resolved by the base class.
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<AuthorsElement>(deep);
    }
}
