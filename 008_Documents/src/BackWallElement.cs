/// <summary>
/// The backWall element (BackWall, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class BackWallElement : SurfaceBase
{
    public BackWallElement()
    {
    }

    public BackWallElement(params XmlNode[] children)
        : base(children)
    {
    }

    public BackWallElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public BackWallElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "backWall"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<BackWallElement>(deep);
    }
}
