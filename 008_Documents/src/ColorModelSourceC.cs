/// <summary>
/// The lt2 element (Light2Color, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class ColorModelSourceC : ColorBase2
{
    public ColorModelSourceC()
    {
    }

    public ColorModelSourceC(params XmlNode[] children)
        : base(children)
    {
    }

    public ColorModelSourceC(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ColorModelSourceC(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "lt2"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ColorModelSourceC>(deep);
    }
}
