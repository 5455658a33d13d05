/// <summary>
/// The pivotSource element (PivotSource, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class FormatReferenceElement : CompositeSchemaElement
{
    private static readonly string[] childNames = { "name", "fmtId", "extLst" };
    private static readonly byte[] childNamespaces = { 11, 11, 11 };

    public FormatReferenceElement()
    {
    }

    public FormatReferenceElement(params XmlNode[] children)
        : base(children)
    {
    }

    public FormatReferenceElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public FormatReferenceElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "pivotSource"; }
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
                case "fmtId": return new FormatIdElement();
                case "name": return new FormatReferenceValue();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<FormatReferenceElement>(deep);
    }
}
