/// <summary>
/// The marker element (Marker, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class MarkerElement2 : CompositeSchemaElement
{
    private static readonly string[] childNames = { "symbol", "size", "spPr", "extLst" };
    private static readonly byte[] childNamespaces = { 11, 11, 11, 11 };

    public MarkerElement2()
    {
    }

    public MarkerElement2(params XmlNode[] children)
        : base(children)
    {
    }

    public MarkerElement2(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public MarkerElement2(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "marker"; }
    }

    internal override byte NamespaceId
    {
        get { return 11; }
    }

    internal override string[] ChildNames
    {
        get { return childNames; }
    }

    internal override byte[] ChildKinds
    {
        get { return childNamespaces; }
    }

    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 11)
        {
            switch (localName)
            {
                case "symbol": return new MarkerStyleElement();
                case "size": return new ByteValueNode();
                case "spPr": return new ShapePropertiesElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<MarkerElement2>(deep);
    }
}
