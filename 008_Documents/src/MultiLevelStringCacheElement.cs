/// <summary>
/// The multiLvlStrCache element (MultiLevelStringCache, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class MultiLevelStringCacheElement : CompositeSchemaElement
{
    /// <summary>
    /// Child names in the order ptCount, lvl, extLst, each paired by index with childNamespaces.
    /// </summary>
    private static readonly string[] childNames = { "ptCount", "lvl", "extLst" };
    /// <summary>
    /// All three children sit in namespace 11, the chart URI.
    /// </summary>
    private static readonly byte[] childNamespaces = { 11, 11, 11 };

    public MultiLevelStringCacheElement()
    {
    }

    public MultiLevelStringCacheElement(params XmlNode[] children)
        : base(children)
    {
    }

    public MultiLevelStringCacheElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public MultiLevelStringCacheElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "multiLvlStrCache"; }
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
        // Typed children for namespace 11: "ptCount" gives a PointCountElement and "lvl" a
        // MultiLevelLevel; "extLst" is listed in childNames but has no case here, so it, like any
        // name outside namespace 11, is created by base.CreateNamespacedChild.
        if (namespaceId == 11)
        {
            switch (localName)
            {
                case "ptCount": return new PointCountElement();
                case "lvl": return new MultiLevelLevel();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<MultiLevelStringCacheElement>(deep);
    }
}
