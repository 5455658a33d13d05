/// <summary>
/// The tabLst element (TabStopList, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class TabStopListElement : CompositeSchemaElement
{
    private static readonly string[] childNames = { "tab" };
    private static readonly byte[] childNamespaces = { 10 };

    public TabStopListElement()
    {
    }

    public TabStopListElement(params XmlNode[] children)
        : base(children)
    {
    }

    public TabStopListElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public TabStopListElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "tabLst"; }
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
        if (namespaceId == 10)
        {
            switch (localName)
            {
                case "tab": return new TabStopElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<TabStopListElement>(deep);
    }
}
