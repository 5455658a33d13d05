/// <summary>
/// The majorGridlines element (MajorGridlines, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class MajorGridlinesElement : ChartLinesBase
{
    public MajorGridlinesElement()
    {
    }

    public MajorGridlinesElement(params XmlNode[] children)
        : base(children)
    {
    }

    public MajorGridlinesElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public MajorGridlinesElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "majorGridlines"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<MajorGridlinesElement>(deep);
    }
}
