/// <summary>
/// The dk2 element (Dark2Color, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class ColorContainerNode : ColorBase2
{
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

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ColorContainerNode>(deep);
    }
}
