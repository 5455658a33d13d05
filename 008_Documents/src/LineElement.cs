/// <summary>
/// The ln element (Outline, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class LineElement : LinePropertiesTarget
{
    public LineElement()
    {
    }

    public LineElement(params XmlNode[] children)
        : base(children)
    {
    }

    public LineElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public LineElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "ln"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<LineElement>(deep);
    }
}
