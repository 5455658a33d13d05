/// <summary>
/// The sheetViews element (ChartSheetViews of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class SheetViewsElement : CompositeSchemaElement
{
    private static readonly string[] attributeNames = {  };
    private static readonly byte[] attributeNamespaces = {  };

    public SheetViewsElement()
    {
    }

    public SheetViewsElement(params XmlNode[] children)
        : base(children)
    {
    }

    public SheetViewsElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public SheetViewsElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "sheetViews"; }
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
                case "sheetView": return new SheetViewElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<SheetViewsElement>(deep);
    }
}
