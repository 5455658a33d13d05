/// <summary>
/// The contourClr element (ContourColor, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class ColorNode : ColorChoiceBase
{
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

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ColorNode>(deep);
    }
}
