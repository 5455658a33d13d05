/// <summary>
/// The contourClr element (ContourColor, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class ColorNode : CompositeSchemaElement
{
    private static readonly string[] childNames = { "scrgbClr", "srgbClr", "hslClr", "sysClr", "schemeClr", "prstClr" };
    private static readonly byte[] childNamespaces = { 10, 10, 10, 10, 10, 10 };

    public ColorNode()
    {
    }

    public ColorNode(params XmlNode[] children)
        : base(children)
    {
    }

    public ColorNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ColorNode(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "contourClr"; }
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
        return this.CloneElement<ColorNode>(deep);
    }
}
