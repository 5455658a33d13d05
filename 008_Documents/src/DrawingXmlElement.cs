/// <summary>
/// The grpSp element (GroupShape, namespace 18); its accessors carry the
/// converters' names.
/// </summary>
internal class DrawingXmlElement : CompositeSchemaElement
{
    /// <summary>
    /// Child names in schema order; ElementSchema reads this array through the ChildNames property.
    /// </summary>
    private static readonly string[] childNames = { "nvGrpSpPr", "grpSpPr", "sp", "grpSp", "graphicFrame", "cxnSp", "pic", "contentPart" };
    /// <summary>
    /// Namespace id of the child name at the same index: every child is in namespace 18 except
    /// contentPart, which is in 54.
    /// </summary>
    private static readonly byte[] childNamespaces = { 18, 18, 18, 18, 18, 18, 18, 54 };

    public DrawingXmlElement()
    {
    }

    public DrawingXmlElement(params XmlNode[] children)
        : base(children)
    {
    }

    public DrawingXmlElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public DrawingXmlElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "grpSp"; }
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
        // Only namespace-18 names are mapped here, so contentPart (54) and any unlisted name
        // always fall through to the base factory.
        if (namespaceId == 18)
        {
            switch (localName)
            {
                case "nvGrpSpPr": return new GroupNonVisualProperties();
                case "grpSpPr": return new GroupShapeProperties();
                case "sp": return new ShapeXml();
                case "graphicFrame": return new GraphicFrameElement();
                case "cxnSp": return new XmlShapeObjectElement();
                case "pic": return new PictureShapeXml();
                // A nested grpSp builds another instance of this class, so groups can nest to any
                // depth.
                case "grpSp": return new DrawingXmlElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    /// <summary>
    /// Because CloneNode(bool) is declared on this class, ElementSchema.FindMethod picks it at the
    /// first level it searches.
    /// </summary>
    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<DrawingXmlElement>(deep);
    }
}
