/// <summary>
/// The dk2 element (Dark2Color, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class ColorContainerNode : CompositeSchemaElement
{
    private static readonly string[] childNames = { "scrgbClr", "srgbClr", "hslClr", "sysClr", "prstClr" };
    private static readonly byte[] childNamespaces = { 10, 10, 10, 10, 10 };

    public ColorContainerNode()
    {
    }

    public ColorContainerNode(params XmlNode[] children)
        : base(children)
    {
    }

    public ColorContainerNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ColorContainerNode(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "dk2"; }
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
        return this.CloneElement<ColorContainerNode>(deep);
    }
}
