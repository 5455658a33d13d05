/// <summary>
/// The custSplit element (CustomSplit, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class CustomSplitElement : CompositeSchemaElement
{
    /// <summary>
    /// Child element names in schema order, paired by index with childNamespaces. The only child is
    /// secondPiePt.
    /// </summary>
    private static readonly string[] childNames = { "secondPiePt" };
    /// <summary>
    /// Entry i is the namespace id of child i. These arrays are returned through ChildNames and
    /// ChildKinds, not through the attribute arrays.
    /// </summary>
    private static readonly byte[] childNamespaces = { 11 };

    public CustomSplitElement()
    {
    }

    public CustomSplitElement(params XmlNode[] children)
        : base(children)
    {
    }

    public CustomSplitElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public CustomSplitElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "custSplit"; }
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
    /// A secondPiePt child under namespace id 11 is built as an UnsignedIntElement. Any other name
    /// or namespace id goes to the base method.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 11)
        {
            switch (localName)
            {
                case "secondPiePt": return new UnsignedIntElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        // The copy keeps the CustomSplitElement type; deep is passed on unchanged.
        return this.CloneElement<CustomSplitElement>(deep);
    }
}
