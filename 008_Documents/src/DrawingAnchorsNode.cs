/// <summary>
/// The wsDr element (WorksheetDrawing of the spreadsheet drawing namespace 18): the root of a
/// drawing part, holding its anchors.
/// </summary>
internal class DrawingAnchorsNode : CompositeSchemaElement
{
    /// <summary>
    /// The three anchor kinds a wsDr may hold. Each is paired by index with namespace id 18 in
    /// childNamespaces, the element's own NamespaceId.
    /// </summary>
    private static readonly string[] childNames = { "twoCellAnchor", "oneCellAnchor", "absoluteAnchor" };
    private static readonly byte[] childNamespaces = { 18, 18, 18 };

    public DrawingAnchorsNode()
    {
    }

    /// <summary>
    /// Each overload passes its input, child nodes or outer XML text, straight to the base
    /// constructor.
    /// </summary>
    public DrawingAnchorsNode(params XmlNode[] children)
        : base(children)
    {
    }

    public DrawingAnchorsNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public DrawingAnchorsNode(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "wsDr"; }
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

    /// <summary>
    /// Matches only namespace 18, where each of the three anchor names maps to its own element; for
    /// example, "oneCellAnchor" gives an IOneCellAnchorElement. The same name in another namespace,
    /// or an unknown name, goes to the base.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 18)
        {
            switch (localName)
            {
                case "twoCellAnchor": return new ITwoCellAnchorElement();
                case "oneCellAnchor": return new IOneCellAnchorElement();
                case "absoluteAnchor": return new IAbsoluteAnchorElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<DrawingAnchorsNode>(deep);
    }
}
