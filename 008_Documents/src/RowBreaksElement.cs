/// <summary>
/// The rowBreaks element (RowBreaks of SpreadsheetML, namespace 22).
/// </summary>
internal class RowBreaksElement : PageBreakBase
{
    public RowBreaksElement()
    {
    }

    public RowBreaksElement(params XmlNode[] children)
        : base(children)
    {
    }

    public RowBreaksElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public RowBreaksElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "rowBreaks"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<RowBreaksElement>(deep);
    }
}
