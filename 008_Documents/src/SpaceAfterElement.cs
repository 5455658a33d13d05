/// <summary>
/// The spcAft element (SpaceAfter, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class SpaceAfterElement : CompositeSchemaElement
{
    private static readonly string[] childNames = { "spcPct", "spcPts" };
    private static readonly byte[] childNamespaces = { 10, 10 };

    public SpaceAfterElement()
    {
    }

    public SpaceAfterElement(params XmlNode[] children)
        : base(children)
    {
    }

    public SpaceAfterElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public SpaceAfterElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "spcAft"; }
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
        return this.CloneElement<SpaceAfterElement>(deep);
    }
}
