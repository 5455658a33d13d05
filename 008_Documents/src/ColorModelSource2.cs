/// <summary>
/// The hlink element (Hyperlink, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class ColorModelSource2 : ColorBase2
{
    public ColorModelSource2()
    {
    }

    public ColorModelSource2(params XmlNode[] children)
        : base(children)
    {
    }

    public ColorModelSource2(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ColorModelSource2(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "hlink"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ColorModelSource2>(deep);
    }
}
