/// <summary>
/// The multiLvlStrRef element (MultiLevelStringReference, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class MultiLevelStringNode : CompositeSchemaElement
{
    /// <summary>
    /// Child order f, multiLvlStrCache, extLst, each paired by index with childNamespaces.
    /// </summary>
    private static readonly string[] childNames = { "f", "multiLvlStrCache", "extLst" };
    /// <summary>
    /// Every listed child belongs to namespace 11.
    /// </summary>
    private static readonly byte[] childNamespaces = { 11, 11, 11 };

    public MultiLevelStringNode()
    {
    }

    public MultiLevelStringNode(params XmlNode[] children)
        : base(children)
    {
    }

    public MultiLevelStringNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public MultiLevelStringNode(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "multiLvlStrRef"; }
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
        // "f" becomes a FormulaElement2 and "multiLvlStrCache" a MultiLevelStringCacheElement,
        // which in turn creates MultiLevelLevel and then StringPointElement children, so reading
        // nests three levels of typed nodes under this one; "extLst" and other namespaces fall to
        // the base.
        if (namespaceId == 11)
        {
            switch (localName)
            {
                case "f": return new FormulaElement2();
                case "multiLvlStrCache": return new MultiLevelStringCacheElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<MultiLevelStringNode>(deep);
    }
}
