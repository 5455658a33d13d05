/// <summary>
/// The ext element (Extents, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class Size2DXml : BaseSize2D
{
    public Size2DXml()
    {
    }

    public override string ElementName
    {
        get { return "ext"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<Size2DXml>(deep);
    }
}
