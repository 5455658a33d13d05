/// <summary>
/// The fgClr element (ForegroundColor, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class ColorModelTarget : ColorChoiceBase
{
    public ColorModelTarget()
    {
    }

    public ColorModelTarget(params XmlNode[] children)
        : base(children)
    {
    }

    public ColorModelTarget(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ColorModelTarget(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "fgClr"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ColorModelTarget>(deep);
    }
}
