/// <summary>
/// The title element (Title, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class TitleElement : CompositeSchemaElement
{
    /// <summary>
    /// Children in schema order, all in namespace 11, the same namespace as title.
    /// </summary>
    private static readonly string[] childNames = { "tx", "layout", "overlay", "spPr", "txPr", "extLst" };
    private static readonly byte[] childNamespaces = { 11, 11, 11, 11, 11, 11 };

    public TitleElement()
    {
    }

    public TitleElement(params XmlNode[] children)
        : base(children)
    {
    }

    public TitleElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public TitleElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "title"; }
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
        // tx, layout, overlay, spPr and txPr get their own types. extLst is listed in childNames
        // but has no case here, so it reaches the base factory like any unknown name.
        if (namespaceId == 11)
        {
            switch (localName)
            {
                case "tx": return new ChartTextElement();
                case "layout": return new LayoutElement();
                case "overlay": return new BoolValueElement3();
                case "spPr": return new ShapePropertiesElement();
                case "txPr": return new TextBodyElement2();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        // The type argument names this class, so the clone is requested as a TitleElement.
        return this.CloneElement<TitleElement>(deep);
    }
}
