/// <summary>
/// The oneCellAnchor element (OneCellAnchor, namespace 18); its accessors carry the
/// converters' names.
/// </summary>
internal class IOneCellAnchorElement : CompositeSchemaElement
{
    /// <summary>
    /// The list is the same as the other anchors' but begins with from and ext: a from marker plus
    /// an extent, followed by the shape and clientData children.
    /// </summary>
    private static readonly string[] childNames = { "from", "ext", "sp", "grpSp", "graphicFrame", "cxnSp", "pic", "contentPart", "clientData" };
    private static readonly byte[] childNamespaces = { 18, 18, 18, 18, 18, 18, 18, 18, 18 };

    public IOneCellAnchorElement()
    {
    }

    public IOneCellAnchorElement(params XmlNode[] children)
        : base(children)
    {
    }

    public IOneCellAnchorElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public IOneCellAnchorElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "oneCellAnchor"; }
    }

    internal override byte NamespaceId
    {
        get { return 18; }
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
        // contentPart appears in childNames without a case here, so it, along with any name
        // outside namespace id 18, is built by the base.
        if (namespaceId == 18)
        {
            switch (localName)
            {
                // from maps to the same FromMarkerElement type used by the two-cell anchor, so
                // marker handling is shared between them.
                case "from": return new FromMarkerElement();
                case "ext": return new ExtentElement();
                case "sp": return new ShapeXml();
                case "grpSp": return new DrawingXmlElement();
                case "graphicFrame": return new GraphicFrameElement();
                case "cxnSp": return new XmlShapeObjectElement();
                case "pic": return new PictureShapeXml();
                case "clientData": return new ClientDataElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        // The clone is produced as this anchor type, with deep forwarded unchanged.
        return this.CloneElement<IOneCellAnchorElement>(deep);
    }
}
