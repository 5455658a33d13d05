/// <summary>
/// The stCxn element (StartConnection, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class RectangleElementModel : RectBaseElement
{
    public RectangleElementModel()
    {
    }

    public override string ElementName
    {
        get { return "stCxn"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<RectangleElementModel>(deep);
    }
}
