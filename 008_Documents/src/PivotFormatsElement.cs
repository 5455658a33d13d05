/// <summary>
/// The pivotFmts element (PivotFormats, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class PivotFormatsElement : CompositeSchemaElement
{
    private static readonly string[] childNames = { "pivotFmt" };
    private static readonly byte[] childNamespaces = { 11 };

    public PivotFormatsElement()
    {
    }

    public PivotFormatsElement(params XmlNode[] children)
        : base(children)
    {
    }

    public PivotFormatsElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public PivotFormatsElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "pivotFmts"; }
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
                case "pivotFmt": return new DataLabelsElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<PivotFormatsElement>(deep);
    }
}
