/// <summary>
/// The accent3 element (Accent3Color, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class Accent3ColorElement : ColorBase2
{
    public Accent3ColorElement()
    {
    }

    public Accent3ColorElement(params XmlNode[] children)
        : base(children)
    {
    }

    public Accent3ColorElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public Accent3ColorElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "accent3"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<Accent3ColorElement>(deep);
    }
}
