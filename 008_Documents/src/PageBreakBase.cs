/// <summary>
/// The shared part of rowBreaks and colBreaks (PageBreak of SpreadsheetML, namespace 22): the
/// count and manualBreakCount attributes and the brk children.
/// </summary>
internal abstract class PageBreakBase : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "count", "manualBreakCount" };
    private static readonly byte[] attributeNamespaces = { 0, 0 };
    private static readonly string[] childNames = { "brk" };
    private static readonly byte[] childNamespaces = { 22 };

    protected PageBreakBase()
    {
    }

    protected PageBreakBase(params XmlNode[] children)
        : base(children)
    {
    }

    protected PageBreakBase(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    protected PageBreakBase(string outerXml)
        : base(outerXml)
    {
    }

    internal override byte NamespaceId
    {
        get { return 22; }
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
        if (namespaceId == 0 && (localName == "count" || localName == "manualBreakCount"))
        {
            return new UIntValue();
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 22 && localName == "brk")
        {
            return new BreakElement();
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    /// <summary>Sets count.</summary>
    public void a(UIntValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>Sets manualBreakCount.</summary>
    public void b(UIntValue value)
    {
        this.Attributes[1] = value;
    }
}
