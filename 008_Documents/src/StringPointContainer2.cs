/// <summary>
/// Base of the elements that share the content of StringCache (namespace 11);
/// its accessors carry the converters' names.
/// </summary>
internal abstract class StringPointContainer2 : CompositeSchemaElement
{
    /// <summary>
    /// ptCount, pt and extLst are listed in that order, all under namespace 11. Keep the two arrays
    /// aligned by index.
    /// </summary>
    private static readonly string[] childNames = { "ptCount", "pt", "extLst" };
    private static readonly byte[] childNamespaces = { 11, 11, 11 };

    protected StringPointContainer2()
    {
    }

    protected StringPointContainer2(params XmlNode[] children)
        : base(children)
    {
    }

    protected StringPointContainer2(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    protected StringPointContainer2(string outerXml)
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
    /// pt and ptCount map to StringPointElement and PointCountElement. extLst, though listed in
    /// childNames, is not matched here and goes to the base, as does any name outside namespace 11.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 11)
        {
            switch (localName)
            {
                case "pt": return new StringPointElement();
                case "ptCount": return new PointCountElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }
}
