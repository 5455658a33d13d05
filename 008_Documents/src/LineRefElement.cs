/// <summary>
/// The lnRef element (LineReference, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class LineRefElement : StyleMatrixRefElement
{
    public LineRefElement()
    {
    }

    public LineRefElement(params XmlNode[] children)
        : base(children)
    {
    }

    public LineRefElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public LineRefElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "lnRef"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<LineRefElement>(deep);
    }
}
