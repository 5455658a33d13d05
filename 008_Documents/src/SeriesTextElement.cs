/// <summary>
/// The tx element (SeriesText, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class SeriesTextElement : CompositeSchemaElement
{
    private static readonly string[] childNames = { "strRef", "v" };
    private static readonly byte[] childNamespaces = { 11, 11 };

    public SeriesTextElement()
    {
    }

    public SeriesTextElement(params XmlNode[] children)
        : base(children)
    {
    }

    public SeriesTextElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public SeriesTextElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "tx"; }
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
        if (namespaceId == 11)
        {
            switch (localName)
            {
                case "strRef": return new StringReferenceElement();
                case "v": return new NumericValueElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<SeriesTextElement>(deep);
    }
}
