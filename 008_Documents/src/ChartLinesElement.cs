/// <summary>
/// The leaderLines element (LeaderLines, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class ChartLinesElement : ChartLinesBase
{
    /// <summary>
    /// Adds only a name and cloning to ChartLinesBase; the child names and the creation of spPr
    /// come from that base.
    /// </summary>
    public ChartLinesElement()
    {
    }

    public ChartLinesElement(params XmlNode[] children)
        : base(children)
    {
    }

    public ChartLinesElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ChartLinesElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "leaderLines"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        // Cloning names this subclass, not ChartLinesBase, as the type argument, since the base is
        // abstract.
        return this.CloneElement<ChartLinesElement>(deep);
    }
}
