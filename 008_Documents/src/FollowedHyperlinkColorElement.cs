/// <summary>
/// The folHlink element (FollowedHyperlinkColor, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class FollowedHyperlinkColorElement : CompositeSchemaElement
{
    private static readonly string[] childNames = { "scrgbClr", "srgbClr", "hslClr", "sysClr", "prstClr" };
    private static readonly byte[] childNamespaces = { 10, 10, 10, 10, 10 };

    public FollowedHyperlinkColorElement()
    {
    }

    public FollowedHyperlinkColorElement(params XmlNode[] children)
        : base(children)
    {
    }

    public FollowedHyperlinkColorElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public FollowedHyperlinkColorElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "folHlink"; }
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
        return this.CloneElement<FollowedHyperlinkColorElement>(deep);
    }
}
