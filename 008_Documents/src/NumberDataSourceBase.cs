/// <summary>
/// Base of the elements that share the content of BubbleSize (namespace 11);
/// its accessors carry the converters' names.
/// </summary>
internal abstract class NumberDataSourceBase : CompositeSchemaElement
{
    /// <summary>
    /// Two child names, numRef and numLit, indexed in parallel with childNamespaces.
    /// </summary>
    private static readonly string[] childNames = { "numRef", "numLit" };
    /// <summary>
    /// Both children are in namespace 11.
    /// </summary>
    private static readonly byte[] childNamespaces = { 11, 11 };

    protected NumberDataSourceBase()
    {
    }

    protected NumberDataSourceBase(params XmlNode[] children)
        : base(children)
    {
    }

    protected NumberDataSourceBase(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    protected NumberDataSourceBase(string outerXml)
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

    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        // "numRef" is read as a ChildContainer and "numLit" as a NumberLiteralElement, whose own
        // children are typed by NumberDataContent; any other name or namespace goes to
        // base.CreateNamespacedChild.
        if (namespaceId == 11)
        {
            switch (localName)
            {
                case "numRef": return new ChildContainer();
                case "numLit": return new NumberLiteralElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }
}
