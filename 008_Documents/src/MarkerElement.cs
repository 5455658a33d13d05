/// <summary>
/// The to element (the end marker of a sheet object anchor, namespace 22).
/// </summary>
internal class MarkerElement : MarkerBase
{
    public MarkerElement()
    {
    }

    public MarkerElement(params XmlNode[] children)
        : base(children)
    {
    }

    public MarkerElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public MarkerElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "to"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<MarkerElement>(deep);
    }
}
