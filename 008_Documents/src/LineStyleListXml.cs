/// <summary>
/// The lnStyleLst element (LineStyleList, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class LineStyleListXml : CompositeSchemaElement
{
    private static readonly string[] childNames = { "ln" };
    private static readonly byte[] childNamespaces = { 10 };

    public LineStyleListXml()
    {
    }

    public LineStyleListXml(params XmlNode[] children)
        : base(children)
    {
    }

    public LineStyleListXml(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public LineStyleListXml(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "lnStyleLst"; }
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
                case "ln": return new LineElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<LineStyleListXml>(deep);
    }
}
