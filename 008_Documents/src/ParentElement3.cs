/// <summary>
/// The sheets element (Sheets of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class ParentElement3 : CompositeSchemaElement
{
    private static readonly string[] attributeNames = {  };
    private static readonly byte[] attributeNamespaces = {  };

    public ParentElement3()
    {
    }

    public ParentElement3(params XmlNode[] children)
        : base(children)
    {
    }

    public ParentElement3(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ParentElement3(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "sheets"; }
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
                case "sheet": return new SheetsElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ParentElement3>(deep);
    }
}
