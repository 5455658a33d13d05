/// <summary>
/// The colBreaks element (ColumnBreaks of SpreadsheetML, namespace 22).
/// </summary>
internal class ColBreaksElement : PageBreakBase
{
    public ColBreaksElement()
    {
    }

    public ColBreaksElement(params XmlNode[] children)
        : base(children)
    {
    }

    public ColBreaksElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ColBreaksElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "colBreaks"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ColBreaksElement>(deep);
    }
}
