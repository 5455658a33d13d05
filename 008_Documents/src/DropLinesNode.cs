/// <summary>
/// The dropLines element (DropLines, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class DropLinesNode : ChartLinesBase
{
    public DropLinesNode()
    {
    }

    public DropLinesNode(params XmlNode[] children)
        : base(children)
    {
    }

    public DropLinesNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public DropLinesNode(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "dropLines"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<DropLinesNode>(deep);
    }
}
