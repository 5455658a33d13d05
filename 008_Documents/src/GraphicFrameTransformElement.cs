/// <summary>
/// The xfrm element (Transform, namespace 18); its accessors carry the
/// converters' names.
/// </summary>
internal class GraphicFrameTransformElement : CompositeSchemaElement
{
    /// <summary>
    /// Attribute slots: Rotation uses slot 0, HorizontalFlip slot 1 and VerticalFlip slot 2.
    /// </summary>
    private static readonly string[] attributeNames = { "rot", "flipH", "flipV" };
    /// <summary>
    /// Every attribute id is 0, so rot, flipH and flipV match only under namespace id 0.
    /// </summary>
    private static readonly byte[] attributeNamespaces = { 0, 0, 0 };
    /// <summary>
    /// Child slots: Offset reads slot 0 (off) and Extents slot 1 (ext). This order differs from the
    /// order in which the two properties are declared below.
    /// </summary>
    private static readonly string[] childNames = { "off", "ext" };
    /// <summary>
    /// Both children are in namespace 10, even though the element itself reports namespace 18.
    /// </summary>
    private static readonly byte[] childNamespaces = { 10, 10 };

    public GraphicFrameTransformElement()
    {
    }

    public GraphicFrameTransformElement(params XmlNode[] children)
        : base(children)
    {
    }

    public GraphicFrameTransformElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public GraphicFrameTransformElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "xfrm"; }
    }

    internal override byte NamespaceId
    {
        get { return 18; }
    }

    internal override string[] AttributeNames
    {
        get { return attributeNames; }
    }

    internal override byte[] AttributeFlags
    {
        get { return attributeNamespaces; }
    }

    internal override string[] ChildNames
    {
        get { return childNames; }
    }

    internal override byte[] ChildKinds
    {
        get { return childNamespaces; }
    }

    internal override ChildElement CreateAttribute(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                // Index 0 (rot) gets an IntConverter, and indices 1 and 2 (flipH, flipV) share the
                // BoolValue type.
                switch (i)
                {
                    case 0: return new IntConverter();
                    case 1: case 2: return new BoolValue();
                }
            }
        }
        // A name that is unlisted, or that arrives under the wrong namespace id, goes to the base.
        return base.CreateAttribute(namespaceId, localName);
    }

    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        // Children are built only for namespace 10: off becomes a Point2DSource and ext a
        // Size2DXml. Everything else goes to the base.
        if (namespaceId == 10)
        {
            switch (localName)
            {
                case "off": return new Point2DSource();
                case "ext": return new Size2DXml();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<GraphicFrameTransformElement>(deep);
    }

    /// <summary>The rot attribute.</summary>
    public IntConverter Rotation
    {
        // The as cast returns null if slot 0 is empty or holds another type, so callers must check
        // before reading the rotation.
        get { return this.Attributes[0] as IntConverter; }
        set { this.Attributes[0] = value; }
    }

    /// <summary>The flipH attribute.</summary>
    public BoolValue HorizontalFlip
    {
        get { return this.Attributes[1] as BoolValue; }
        set { this.Attributes[1] = value; }
    }

    /// <summary>The flipV attribute.</summary>
    public BoolValue VerticalFlip
    {
        get { return this.Attributes[2] as BoolValue; }
        set { this.Attributes[2] = value; }
    }

    /// <summary>The ext child.</summary>
    public Size2DXml Extents
    {
        // Extents reads child slot 1, which is ext in childNames, even though this property is
        // declared before Offset.
        get { return this.GetElement<Size2DXml>(1); }
        set { this.SetElement(1, value); }
    }

    /// <summary>The off child.</summary>
    public Point2DSource Offset
    {
        // Offset reads child slot 0, which is off.
        get { return this.GetElement<Point2DSource>(0); }
        set { this.SetElement(0, value); }
    }
}
