/// <summary>
/// The tileRect element (TileRectangle, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class RectangleXml : RectangleBaseElement
{
    public RectangleXml()
    {
    }

    public override string ElementName
    {
        get { return "tileRect"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<RectangleXml>(deep);
    }
}
