/// <summary>
/// The to element (ToMarker of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class MarkerElement : CompositeSchemaElement
{
    private static readonly string[] attributeNames = {  };
    private static readonly byte[] attributeNamespaces = {  };

    public MarkerElement()
    {
    }

    public MarkerElement(params XmlNode[] children)
        : base(children)
    {
    }

    public MarkerElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public MarkerElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "to"; }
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
                case "col": return new MarkerColumnIndex();
                case "row": return new MarkerRowIndex();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<MarkerElement>(deep);
    }
}
