/// <summary>
/// The dk1 element (Dark1Color, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class ColorElement2 : ColorBase2
{
    public ColorElement2()
    {
    }

    public ColorElement2(params XmlNode[] children)
        : base(children)
    {
    }

    public ColorElement2(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ColorElement2(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "dk1"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ColorElement2>(deep);
    }
}
