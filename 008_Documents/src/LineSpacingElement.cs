/// <summary>
/// The lnSpc element (LineSpacing, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class LineSpacingElement : SpacingElement
{
    public LineSpacingElement()
    {
    }

    public LineSpacingElement(params XmlNode[] children)
        : base(children)
    {
    }

    public LineSpacingElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public LineSpacingElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "lnSpc"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<LineSpacingElement>(deep);
    }
}
