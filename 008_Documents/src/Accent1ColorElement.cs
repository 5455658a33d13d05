/// <summary>
/// The accent1 element (Accent1Color, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class Accent1ColorElement : ColorBase2
{
    public Accent1ColorElement()
    {
    }

    public Accent1ColorElement(params XmlNode[] children)
        : base(children)
    {
    }

    public Accent1ColorElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public Accent1ColorElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "accent1"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<Accent1ColorElement>(deep);
    }
}
