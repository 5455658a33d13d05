/// <summary>
/// The fillToRect element (FillToRectangle, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class RectangleTarget : RectangleBaseElement
{
    public RectangleTarget()
    {
    }

    public override string ElementName
    {
        get { return "fillToRect"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<RectangleTarget>(deep);
    }
}
