/// <summary>
/// The minorGridlines element (MinorGridlines, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class MinorGridlinesElement : ChartLinesBase
{
    public MinorGridlinesElement()
    {
    }

    public MinorGridlinesElement(params XmlNode[] children)
        : base(children)
    {
    }

    public MinorGridlinesElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public MinorGridlinesElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "minorGridlines"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<MinorGridlinesElement>(deep);
    }
}
