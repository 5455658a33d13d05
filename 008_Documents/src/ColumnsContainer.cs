/// <summary>
/// The cols element (Columns of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class ColumnsContainer : CompositeSchemaElement
{
    private static readonly string[] attributeNames = {  };
    private static readonly byte[] attributeNamespaces = {  };

    public ColumnsContainer()
    {
    }

    public ColumnsContainer(params XmlNode[] children)
        : base(children)
    {
    }

    public ColumnsContainer(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ColumnsContainer(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "cols"; }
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
                case "col": return new ColumnElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ColumnsContainer>(deep);
    }
}
