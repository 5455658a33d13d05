/// <summary>
/// The customSheetViews element (CustomChartsheetViews of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class CustomSheetViewsElement : CompositeSchemaElement
{
    /// <summary>
    /// This element declares no attributes, so AttributeNames and AttributeFlags return zero-length
    /// arrays and no attribute lookup can match on this element.
    /// </summary>
    private static readonly string[] attributeNames = {  };
    private static readonly byte[] attributeNamespaces = {  };

    public CustomSheetViewsElement()
    {
    }

    public CustomSheetViewsElement(params XmlNode[] children)
        : base(children)
    {
    }

    public CustomSheetViewsElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public CustomSheetViewsElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "customSheetViews"; }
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
    /// Only a customSheetView child under namespace id 22 gets a specific type, a
    /// CustomSheetViewElement. Every other name, or that name under another id, goes to the base
    /// method.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 22)
        {
            switch (localName)
            {
                case "customSheetView": return new CustomSheetViewElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        // The copy keeps the CustomSheetViewsElement type; deep is passed on unchanged.
        return this.CloneElement<CustomSheetViewsElement>(deep);
    }
}
