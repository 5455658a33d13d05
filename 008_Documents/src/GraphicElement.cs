/// <summary>
/// The graphic element (Graphic, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class GraphicElement : CompositeSchemaElement
{
    /// <summary>
    /// graphicData in namespace 10 is the only child. Its index 0 is the position the GraphicData
    /// property addresses.
    /// </summary>
    private static readonly string[] childNames = { "graphicData" };
    private static readonly byte[] childNamespaces = { 10 };

    public GraphicElement()
    {
    }

    public GraphicElement(params XmlNode[] children)
        : base(children)
    {
    }

    public GraphicElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public GraphicElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "graphic"; }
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

    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 10)
        {
            switch (localName)
            {
                // graphicData becomes a TargetNode, the type that GraphicData returns.
                case "graphicData": return new TargetNode();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        // The type argument keeps the clone a GraphicElement.
        return this.CloneElement<GraphicElement>(deep);
    }

    /// <summary>The graphicData child.</summary>
    public TargetNode GraphicData
    {
        // GetElement and SetElement reach the child by its index 0 in childNames, not by name, so
        // reordering childNames would change which child this property reads and writes.
        get { return this.GetElement<TargetNode>(0); }
        set { this.SetElement(0, value); }
    }
}
