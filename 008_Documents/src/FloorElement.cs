/// <summary>
/// The floor element (Floor, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class FloorElement : SurfaceBase
{
    public FloorElement()
    {
    }

    public FloorElement(params XmlNode[] children)
        : base(children)
    {
    }

    public FloorElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public FloorElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "floor"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<FloorElement>(deep);
    }
}
