/// <summary>
/// The absoluteAnchor element (AbsoluteAnchor, namespace 18); its accessors carry the
/// converters' names.
/// </summary>
internal class IAbsoluteAnchorElement : CompositeSchemaElement
{
    /// <summary>
    /// These are the anchor's children in schema order, all in namespace id 18; the parallel
    /// childNamespaces array must keep the same length, which is nine.
    /// </summary>
    private static readonly string[] childNames = { "pos", "ext", "sp", "grpSp", "graphicFrame", "cxnSp", "pic", "contentPart", "clientData" };
    private static readonly byte[] childNamespaces = { 18, 18, 18, 18, 18, 18, 18, 18, 18 };

    public IAbsoluteAnchorElement()
    {
    }

    public IAbsoluteAnchorElement(params XmlNode[] children)
        : base(children)
    {
    }

    public IAbsoluteAnchorElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public IAbsoluteAnchorElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "absoluteAnchor"; }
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
        // contentPart is listed in childNames but has no case here, so it, like any name outside
        // namespace id 18, is built by the base factory.
        if (namespaceId == 18)
        {
            switch (localName)
            {
                // pos and ext come first in the child order, so in a well-formed anchor the
                // position and the extent precede the one shape the anchor holds.
                case "pos": return new PositionElement();
                case "ext": return new ExtentElement();
                // Each shape kind maps to its own typed node, and the same mapping is repeated in
                // the one-cell and two-cell anchors.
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
        // The clone keeps this anchor type, and deep is forwarded unchanged.
        return this.CloneElement<IAbsoluteAnchorElement>(deep);
    }
}
