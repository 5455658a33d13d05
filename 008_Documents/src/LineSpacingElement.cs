/// <summary>
/// The lnSpc element (LineSpacing, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class LineSpacingElement : CompositeSchemaElement
{
    private static readonly string[] childNames = { "spcPct", "spcPts" };
    private static readonly byte[] childNamespaces = { 10, 10 };

    public LineSpacingElement()
    {
    }

    public LineSpacingElement(params XmlNode[] children)
        : base(children)
    {
    }

    public LineSpacingElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public LineSpacingElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "lnSpc"; }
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

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<LineSpacingElement>(deep);
    }
}
