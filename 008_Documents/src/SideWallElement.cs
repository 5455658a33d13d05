/// <summary>
/// The sideWall element (SideWall, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class SideWallElement : SurfaceBase
{
    public SideWallElement()
    {
    }

    public SideWallElement(params XmlNode[] children)
        : base(children)
    {
    }

    public SideWallElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public SideWallElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "sideWall"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<SideWallElement>(deep);
    }
}
