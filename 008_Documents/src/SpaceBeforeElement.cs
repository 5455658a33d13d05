/// <summary>
/// The spcBef element (SpaceBefore, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class SpaceBeforeElement : CompositeSchemaElement
{
    private static readonly string[] childNames = { "spcPct", "spcPts" };
    private static readonly byte[] childNamespaces = { 10, 10 };

    public SpaceBeforeElement()
    {
    }

    public SpaceBeforeElement(params XmlNode[] children)
        : base(children)
    {
    }

    public SpaceBeforeElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public SpaceBeforeElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "spcBef"; }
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
        return this.CloneElement<SpaceBeforeElement>(deep);
    }
}
