/// <summary>
/// The from element (FromMarker of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class FromMarkerNode : CompositeSchemaElement
{
    private static readonly string[] attributeNames = {  };
    private static readonly byte[] attributeNamespaces = {  };

    public FromMarkerNode()
    {
    }

    public FromMarkerNode(params XmlNode[] children)
        : base(children)
    {
    }

    public FromMarkerNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public FromMarkerNode(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "from"; }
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

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<FromMarkerNode>(deep);
    }
}
