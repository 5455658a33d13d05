/// <summary>
/// The graphicFrame element (GraphicFrame, namespace 18); its accessors carry the
/// converters' names.
/// </summary>
internal class GraphicFrameElement : CompositeSchemaElement
{
    /// <summary>
    /// Attribute names in the order of their slots in this.Attributes: Macro reads and writes slot
    /// 0 and Published slot 1, so reordering this array without also changing those accessors swaps
    /// the values they return.
    /// </summary>
    private static readonly string[] attributeNames = { "macro", "fPublished" };
    /// <summary>
    /// Namespace ids for the attributes, kept parallel to attributeNames; both arrays must have the
    /// same length because CreateAttribute reads them at the same index i.
    /// </summary>
    private static readonly byte[] attributeNamespaces = { 0, 0 };
    /// <summary>
    /// Child names in slot order: NonVisualGraphicFrameProperties uses slot 0, Transform slot 1 and
    /// Graphic slot 2 through GetElement and SetElement.
    /// </summary>
    private static readonly string[] childNames = { "nvGraphicFramePr", "xfrm", "graphic" };
    /// <summary>
    /// The graphic child is in namespace 10, while the other two children are in namespace 18, the
    /// element's own id; CreateNamespacedChild therefore tests each id separately.
    /// </summary>
    private static readonly byte[] childNamespaces = { 18, 18, 10 };

    public GraphicFrameElement()
    {
    }

    public GraphicFrameElement(params XmlNode[] children)
        : base(children)
    {
    }

    public GraphicFrameElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public GraphicFrameElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "graphicFrame"; }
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
            // An attribute matches only when both its local name and its namespace id agree, so
            // "macro" arriving under namespace 18 is not matched here and goes to the base.
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                // The matched index picks the value type: 0 (macro) gets a StringValue, and 1
                // (fPublished) gets a BoolValue.
                switch (i)
                {
                    case 0: return new StringValue();
                    case 1: return new BoolValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        // Only nvGraphicFramePr and xfrm are built under namespace 18; a "graphic" child arriving
        // under 18 skips both branches and reaches the base.
        if (namespaceId == 18)
        {
            switch (localName)
            {
                case "nvGraphicFramePr": return new GraphicFrameNonVisualProperties();
                case "xfrm": return new GraphicFrameTransformElement();
            }
        }
        if (namespaceId == 10)
        {
            switch (localName)
            {
                case "graphic": return new GraphicElement();
            }
        }
        // Any name or namespace not handled above, including names not in childNames, is left to
        // the base factory.
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<GraphicFrameElement>(deep);
    }

    /// <summary>The macro attribute.</summary>
    public StringValue Macro
    {
        // The as cast yields null when slot 0 is empty or holds something other than a
        // StringValue.
        get { return this.Attributes[0] as StringValue; }
        set { this.Attributes[0] = value; }
    }

    /// <summary>The fPublished attribute.</summary>
    public BoolValue Published
    {
        get { return this.Attributes[1] as BoolValue; }
        set { this.Attributes[1] = value; }
    }

    /// <summary>The graphic child.</summary>
    public GraphicElement Graphic
    {
        // Graphic is the third child slot, after nvGraphicFramePr and xfrm, matching the order of
        // childNames.
        get { return this.GetElement<GraphicElement>(2); }
        set { this.SetElement(2, value); }
    }

    /// <summary>The nvGraphicFramePr child.</summary>
    public GraphicFrameNonVisualProperties NonVisualGraphicFrameProperties
    {
        get { return this.GetElement<GraphicFrameNonVisualProperties>(0); }
        set { this.SetElement(0, value); }
    }

    /// <summary>The xfrm child.</summary>
    public GraphicFrameTransformElement Transform
    {
        get { return this.GetElement<GraphicFrameTransformElement>(1); }
        set { this.SetElement(1, value); }
    }
}
