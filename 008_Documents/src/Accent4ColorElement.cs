/// <summary>
/// The accent4 element (Accent4Color, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class Accent4ColorElement : ColorBase2
{
    public Accent4ColorElement()
    {
    }

    public Accent4ColorElement(params XmlNode[] children)
        : base(children)
    {
    }

    public Accent4ColorElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public Accent4ColorElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "accent4"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<Accent4ColorElement>(deep);
    }
}
