/// <summary>
/// Base of the elements that share the content of CategoryAxisData (namespace 11);
/// its accessors carry the converters' names.
/// </summary>
internal abstract class AxisDataNode : CompositeSchemaElement
{
    /// <summary>
    /// The five children this content model accepts, all in namespace 11. childNamespaces must keep
    /// the same length and order.
    /// </summary>
    private static readonly string[] childNames = { "multiLvlStrRef", "numRef", "numLit", "strRef", "strLit" };
    private static readonly byte[] childNamespaces = { 11, 11, 11, 11, 11 };

    /// <summary>
    /// The constructors are protected because the class is abstract. Subclasses pick one to start
    /// empty, from child nodes, or from outer XML text.
    /// </summary>
    protected AxisDataNode()
    {
    }

    protected AxisDataNode(params XmlNode[] children)
        : base(children)
    {
    }

    protected AxisDataNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    protected AxisDataNode(string outerXml)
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
    /// Only namespace 11 is looked up, and each known local name maps to a fresh node of its type;
    /// for example, "numLit" gives a NumberLiteralElement. Any other namespace or name is resolved
    /// by the base class.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 11)
        {
            switch (localName)
            {
                case "multiLvlStrRef": return new MultiLevelStringNode();
                case "numRef": return new ChildContainer();
                case "numLit": return new NumberLiteralElement();
                case "strRef": return new StringReferenceElement();
                case "strLit": return new StringLiteralNode();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }
}
