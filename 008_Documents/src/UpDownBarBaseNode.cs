/// <summary>
/// Base of the elements that share the content of DownBars (namespace 11);
/// its accessors carry the converters' names.
/// </summary>
internal abstract class UpDownBarBaseNode : CompositeSchemaElement
{
    /// <summary>
    /// The shared content is a single spPr child in namespace 11, with one entry in each array at
    /// the same index.
    /// </summary>
    private static readonly string[] childNames = { "spPr" };
    private static readonly byte[] childNamespaces = { 11 };

    /// <summary>
    /// No ElementName or CloneNode is given here, so each derived class supplies its own tag name
    /// and clone type while inheriting this child list.
    /// </summary>
    protected UpDownBarBaseNode()
    {
    }

    protected UpDownBarBaseNode(params XmlNode[] children)
        : base(children)
    {
    }

    protected UpDownBarBaseNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    protected UpDownBarBaseNode(string outerXml)
        : base(outerXml)
    {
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
    /// Only spPr in namespace 11 gets a ShapePropertiesElement; every other name is created by the
    /// base class.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 11)
        {
            switch (localName)
            {
                case "spPr": return new ShapePropertiesElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }
}
