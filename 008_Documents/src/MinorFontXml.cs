/// <summary>
/// The minorFont element (MinorFont, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class MinorFontXml : CompositeSchemaElement
{
    private static readonly string[] childNames = { "latin", "ea", "cs", "font", "extLst" };
    private static readonly byte[] childNamespaces = { 10, 10, 10, 10, 10 };

    public MinorFontXml()
    {
    }

    public MinorFontXml(params XmlNode[] children)
        : base(children)
    {
    }

    public MinorFontXml(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public MinorFontXml(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "minorFont"; }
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
        return this.CloneElement<MinorFontXml>(deep);
    }
}
