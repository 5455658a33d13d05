/// <summary>
/// The avLst element (AdjustValueList, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class GuideListNode : CompositeSchemaElement
{
    /// <summary>
    /// The only declared child is gd, in namespace 10.
    /// </summary>
    private static readonly string[] childNames = { "gd" };
    /// <summary>
    /// Parallel to childNames, so the two arrays must stay the same length.
    /// </summary>
    private static readonly byte[] childNamespaces = { 10 };

    public GuideListNode()
    {
    }

    public GuideListNode(params XmlNode[] children)
        : base(children)
    {
    }

    public GuideListNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public GuideListNode(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "avLst"; }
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
        // A gd child is built as a ShapeGuideNode only when it arrives under namespace 10.
        if (namespaceId == 10)
        {
            switch (localName)
            {
                case "gd": return new ShapeGuideNode();
            }
        }
        // Any other name, or gd under a different namespace id, is left to the base.
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        // The deep flag is passed straight through to CloneElement, typed to this class.
        return this.CloneElement<GuideListNode>(deep);
    }
}
