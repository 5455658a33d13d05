/// <summary>
/// The p element (Paragraph, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class ParagraphElement : CompositeSchemaElement
{
    private static readonly string[] childNames = { "pPr", "r", "br", "fld", "m", "endParaRPr" };
    private static readonly byte[] childNamespaces = { 10, 10, 10, 10, 48, 10 };

    public ParagraphElement()
    {
    }

    public ParagraphElement(params XmlNode[] children)
        : base(children)
    {
    }

    public ParagraphElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ParagraphElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "p"; }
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
                case "pPr": return new ParagraphPropertiesNode();
                case "r": return new RunNode();
                case "br": return new BreakSource();
                case "fld": return new FieldSource();
                case "endParaRPr": return new EndParagraphRunSource();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ParagraphElement>(deep);
    }
}
