/// <summary>
/// The row element (row of SpreadsheetML, namespace 32); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class RowSortMapItem : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "newVal", "oldVal" };
    private static readonly byte[] attributeNamespaces = { 0, 0 };

    public RowSortMapItem()
    {
    }

    public RowSortMapItem(params XmlNode[] children)
        : base(children)
    {
    }

    public RowSortMapItem(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public RowSortMapItem(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "row"; }
    }

    internal override byte NamespaceId
    {
        get { return 32; }
    }

    internal override string[] AttributeNames
    {
        get { return attributeNames; }
    }

    internal override byte[] AttributeFlags
    {
        get { return attributeNamespaces; }
    }

    internal override ChildElement CreateAttribute(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: case 1: return new UIntValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<RowSortMapItem>(deep);
    }
}
