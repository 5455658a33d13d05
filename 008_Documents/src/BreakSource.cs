/// <summary>
/// The br element (Break, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class BreakSource : CompositeSchemaElement
{
    /// <summary>
    /// The one known child, run properties, paired by position with namespace 10 below.
    /// </summary>
    private static readonly string[] childNames = { "rPr" };
    private static readonly byte[] childNamespaces = { 10 };

    public BreakSource()
    {
    }

    public BreakSource(params XmlNode[] children)
        : base(children)
    {
    }

    public BreakSource(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public BreakSource(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "br"; }
    }

    internal override byte NamespaceId
    {
        get { return 10; }
    }

    /// <summary>
    /// This element overrides no attribute tables, so its attribute handling comes wholly from
    /// CompositeSchemaElement.
    /// </summary>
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
        // Only namespace 10, the same id as this element's NamespaceId, is checked for known
        // children.
        if (namespaceId == 10)
        {
            switch (localName)
            {
                // rPr becomes a RunPropertiesElement. Any other name, or rPr in another namespace,
                // falls to the base.
                case "rPr": return new RunPropertiesElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<BreakSource>(deep);
    }
}
