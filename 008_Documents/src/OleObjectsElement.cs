/// <summary>
/// The oleObjects element (OleObjects of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class OleObjectsElement : CompositeSchemaElement
{
    private static readonly string[] attributeNames = {  };
    private static readonly byte[] attributeNamespaces = {  };

    public OleObjectsElement()
    {
    }

    public OleObjectsElement(params XmlNode[] children)
        : base(children)
    {
    }

    public OleObjectsElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public OleObjectsElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "oleObjects"; }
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
                case "oleObject": return new OleObjectElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<OleObjectsElement>(deep);
    }
}
