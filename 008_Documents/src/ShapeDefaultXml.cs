/// <summary>
/// The spDef element (ShapeDefault, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class ShapeDefaultXml : ShapeDefinitionElement
{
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

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ShapeDefaultXml>(deep);
    }
}
