/// <summary>
/// The backdrop element (Backdrop, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class BackdropNode : CompositeSchemaElement
{
    /// <summary>
    /// Child order anchor, norm, up, extLst fixes the indexes that SetElement uses: anchor is 0,
    /// norm is 1 and up is 2.
    /// </summary>
    private static readonly string[] childNames = { "anchor", "norm", "up", "extLst" };
    private static readonly byte[] childNamespaces = { 10, 10, 10, 10 };

    /// <summary>
    /// The node can start empty, take child nodes as an array or a sequence, or parse outer XML
    /// text; all but the first defer to the base class.
    /// </summary>
    public BackdropNode()
    {
    }

    public BackdropNode(params XmlNode[] children)
        : base(children)
    {
    }

    public BackdropNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public BackdropNode(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "backdrop"; }
    }

    internal override byte NamespaceId
    {
        get { return 10; }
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
    /// Resolves children of namespace 10 by local name, so a parsed "anchor" becomes a Point3DNode
    /// and "norm" a Vector3DSource. Other namespaces fall to the base class.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 10)
        {
            switch (localName)
            {
                case "anchor": return new Point3DNode();
                case "norm": return new Vector3DSource();
                case "up": return new Vector3DElementXml();
                case "extLst": return new AudioSourceType();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<BackdropNode>(deep);
    }

    /// <summary>Sets the anchor child.</summary>
    public void a(Point3DNode value)
    {
        // The a overloads are chosen by argument type, and each writes the child slot that matches
        // its name's position in childNames.
        this.SetElement(0, value);
    }

    /// <summary>Sets the up child.</summary>
    public void a(Vector3DElementXml value)
    {
        // Index 2 is up, although this overload is declared before the norm setter.
        this.SetElement(2, value);
    }

    /// <summary>Sets the norm child.</summary>
    public void a(Vector3DSource value)
    {
        this.SetElement(1, value);
    }
}
