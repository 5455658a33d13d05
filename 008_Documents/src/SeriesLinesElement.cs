/// <summary>
/// The serLines element (SeriesLines, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class SeriesLinesElement : ChartLinesBase
{
    public SeriesLinesElement()
    {
    }

    public SeriesLinesElement(params XmlNode[] children)
        : base(children)
    {
    }

    public SeriesLinesElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public SeriesLinesElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "serLines"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<SeriesLinesElement>(deep);
    }
}
