/// <summary>
/// The from element (the start marker of a sheet object anchor, namespace 22).
/// </summary>
internal class FromMarkerNode : MarkerBase
{
    public FromMarkerNode()
    {
    }

    public FromMarkerNode(params XmlNode[] children)
        : base(children)
    {
    }

    public FromMarkerNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public FromMarkerNode(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "from"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<FromMarkerNode>(deep);
    }
}
