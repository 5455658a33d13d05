/// <summary>
/// The fillRect element (FillRectangle, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class FillRectElement : RectangleBaseElement
{
    public FillRectElement()
    {
    }

    public override string ElementName
    {
        get { return "fillRect"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<FillRectElement>(deep);
    }
}
