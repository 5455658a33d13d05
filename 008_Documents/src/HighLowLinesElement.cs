/// <summary>
/// The hiLowLines element (HighLowLines, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class HighLowLinesElement : ChartLinesBase
{
    public HighLowLinesElement()
    {
    }

    public HighLowLinesElement(params XmlNode[] children)
        : base(children)
    {
    }

    public HighLowLinesElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    /// <summary>
    /// Parses the given outer XML through the base class, while the other constructors start empty
    /// or with the given child nodes; no attribute or child tables are declared here, so those come
    /// from ChartLinesBase.
    /// </summary>
    public HighLowLinesElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "hiLowLines"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        // Passes its own type to the base helper so that the clone is built as this same element
        // type; the deep flag is forwarded unchanged.
        return this.CloneElement<HighLowLinesElement>(deep);
    }
}
