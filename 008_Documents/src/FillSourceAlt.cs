/// <summary>
/// The hlinkClick element (HyperlinkOnClick, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class FillSourceAlt : FillTarget
{
    public FillSourceAlt()
    {
    }

    public FillSourceAlt(params XmlNode[] children)
        : base(children)
    {
    }

    public FillSourceAlt(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public FillSourceAlt(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "hlinkClick"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<FillSourceAlt>(deep);
    }
}
