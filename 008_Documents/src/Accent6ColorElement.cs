/// <summary>
/// The accent6 element (Accent6Color, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class Accent6ColorElement : ColorBase2
{
    public Accent6ColorElement()
    {
    }

    public Accent6ColorElement(params XmlNode[] children)
        : base(children)
    {
    }

    public Accent6ColorElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public Accent6ColorElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "accent6"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<Accent6ColorElement>(deep);
    }
}
