/// <summary>
/// The srcRect element (SourceRectangle, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class RectangleElement : RectangleBaseElement
{
    public RectangleElement()
    {
    }

    public override string ElementName
    {
        get { return "srcRect"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<RectangleElement>(deep);
    }
}
