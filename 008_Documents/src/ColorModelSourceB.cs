/// <summary>
/// The lt1 element (Light1Color, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class ColorModelSourceB : ColorBase2
{
    public ColorModelSourceB()
    {
    }

    public ColorModelSourceB(params XmlNode[] children)
        : base(children)
    {
    }

    public ColorModelSourceB(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ColorModelSourceB(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "lt1"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ColorModelSourceB>(deep);
    }
}
