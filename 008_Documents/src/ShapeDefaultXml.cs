/// <summary>
/// The spDef element (ShapeDefault, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class ShapeDefaultXml : CompositeSchemaElement
{
    private static readonly string[] childNames = { "spPr", "bodyPr", "lstStyle", "style", "extLst" };
    private static readonly byte[] childNamespaces = { 10, 10, 10, 10, 10 };

    public ShapeDefaultXml()
    {
    }

    public ShapeDefaultXml(params XmlNode[] children)
        : base(children)
    {
    }

    public ShapeDefaultXml(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ShapeDefaultXml(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "spDef"; }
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
        return this.CloneElement<ShapeDefaultXml>(deep);
    }
}
