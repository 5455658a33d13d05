/// <summary>
/// The view3D element (View3D, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class View3DElement : CompositeSchemaElement
{
    /// <summary>
    /// Seven allowed children in listed order, each in namespace id 11 by the matching index of
    /// childNamespaces.
    /// </summary>
    private static readonly string[] childNames = { "rotX", "hPercent", "rotY", "depthPercent", "rAngAx", "perspective", "extLst" };
    private static readonly byte[] childNamespaces = { 11, 11, 11, 11, 11, 11, 11 };

    public View3DElement()
    {
    }

    public View3DElement(params XmlNode[] children)
        : base(children)
    {
    }

    public View3DElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    /// <summary>
    /// Builds from markup text through the base constructor.
    /// </summary>
    public View3DElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "view3D"; }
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

    /// <summary>
    /// Builds a new typed element for six of the seven names; extLst and names from other namespace
    /// ids go to the base method.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 11)
        {
            switch (localName)
            {
                case "rotX": return new RotationXElement();
                case "hPercent": return new HeightPercentElement();
                case "rotY": return new RotationYElement();
                case "depthPercent": return new DepthPercentElement();
                // rAngAx gets the general BooleanElement and perspective gets ByteValueElement2,
                // so readers of those children get these types back.
                case "rAngAx": return new BooleanElement();
                case "perspective": return new ByteValueElement2();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        // Copies as a View3DElement through CloneElement, passing deep through.
        return this.CloneElement<View3DElement>(deep);
    }
}
