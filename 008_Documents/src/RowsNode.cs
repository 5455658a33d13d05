/// <summary>
/// The sheetData element (SheetData of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class RowsNode : CompositeSchemaElement
{
    private static readonly string[] attributeNames = {  };
    private static readonly byte[] attributeNamespaces = {  };

    public RowsNode()
    {
    }

    public RowsNode(params XmlNode[] children)
        : base(children)
    {
    }

    public RowsNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public RowsNode(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "sheetData"; }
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
                case "row": return new RowContext();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<RowsNode>(deep);
    }
}
