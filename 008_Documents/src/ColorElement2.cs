/// <summary>
/// The dk1 element (Dark1Color, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class ColorElement2 : CompositeSchemaElement
{
    private static readonly string[] childNames = { "scrgbClr", "srgbClr", "hslClr", "sysClr", "prstClr" };
    private static readonly byte[] childNamespaces = { 10, 10, 10, 10, 10 };

    public ColorElement2()
    {
    }

    public ColorElement2(params XmlNode[] children)
        : base(children)
    {
    }

    public ColorElement2(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ColorElement2(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "dk1"; }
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
        return this.CloneElement<ColorElement2>(deep);
    }
}
