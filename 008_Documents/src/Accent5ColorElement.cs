/// <summary>
/// The accent5 element (Accent5Color, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class Accent5ColorElement : ColorBase2
{
    public Accent5ColorElement()
    {
    }

    public Accent5ColorElement(params XmlNode[] children)
        : base(children)
    {
    }

    public Accent5ColorElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public Accent5ColorElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "accent5"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<Accent5ColorElement>(deep);
    }
}
