/// <summary>
/// The strRef element (StringReference, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class StringReferenceElement : CompositeSchemaElement
{
    /// <summary>
    /// The children are f, strCache and extLst, all in namespace 11, kept aligned by index.
    /// </summary>
    private static readonly string[] childNames = { "f", "strCache", "extLst" };
    private static readonly byte[] childNamespaces = { 11, 11, 11 };

    public StringReferenceElement()
    {
    }

    public StringReferenceElement(params XmlNode[] children)
        : base(children)
    {
    }

    public StringReferenceElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public StringReferenceElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "strRef"; }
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
    /// f becomes FormulaElement2 and strCache becomes a StringCacheElement, whose own children come
    /// from StringPointContainer2. extLst and names outside namespace 11 go to the base.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 11)
        {
            switch (localName)
            {
                case "f": return new FormulaElement2();
                case "strCache": return new StringCacheElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<StringReferenceElement>(deep);
    }
}
