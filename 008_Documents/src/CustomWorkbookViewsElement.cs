/// <summary>
/// The customWorkbookViews element (CustomWorkbookViews of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class CustomWorkbookViewsElement : CompositeSchemaElement
{
    /// <summary>
    /// There are no attributes, so both arrays are empty and attribute lookups never match on this
    /// element.
    /// </summary>
    private static readonly string[] attributeNames = {  };
    private static readonly byte[] attributeNamespaces = {  };

    public CustomWorkbookViewsElement()
    {
    }

    public CustomWorkbookViewsElement(params XmlNode[] children)
        : base(children)
    {
    }

    public CustomWorkbookViewsElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public CustomWorkbookViewsElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "customWorkbookViews"; }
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

    /// <summary>
    /// A customWorkbookView child under namespace id 22 becomes a WorkbookViewElement. Other local
    /// names, or the same name under another namespace id, go to the base method.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 22)
        {
            switch (localName)
            {
                case "customWorkbookView": return new WorkbookViewElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        // The copy keeps the CustomWorkbookViewsElement type; deep is passed on unchanged.
        return this.CloneElement<CustomWorkbookViewsElement>(deep);
    }
}
