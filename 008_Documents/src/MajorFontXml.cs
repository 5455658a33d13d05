/// <summary>
/// The majorFont element (MajorFont, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class MajorFontXml : CompositeSchemaElement
{
    private static readonly string[] childNames = { "latin", "ea", "cs", "font", "extLst" };
    private static readonly byte[] childNamespaces = { 10, 10, 10, 10, 10 };

    public MajorFontXml()
    {
    }

    public MajorFontXml(params XmlNode[] children)
        : base(children)
    {
    }

    public MajorFontXml(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public MajorFontXml(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "majorFont"; }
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
        return this.CloneElement<MajorFontXml>(deep);
    }
}
