/// <summary>
/// The buClr element (BulletColor, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class BulletColorElement : CompositeSchemaElement
{
    private static readonly string[] childNames = { "scrgbClr", "srgbClr", "hslClr", "sysClr", "schemeClr", "prstClr" };
    private static readonly byte[] childNamespaces = { 10, 10, 10, 10, 10, 10 };

    public BulletColorElement()
    {
    }

    public BulletColorElement(params XmlNode[] children)
        : base(children)
    {
    }

    public BulletColorElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public BulletColorElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "buClr"; }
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
        return this.CloneElement<BulletColorElement>(deep);
    }
}
