/// <summary>
/// The endCxn element (EndConnection, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class EndConnectionElement : RectangleElementModel
{
    public EndConnectionElement()
    {
    }

    public override string ElementName
    {
        get { return "endCxn"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<EndConnectionElement>(deep);
    }
}
