/// <summary>
/// The left element (LeftStroke, namespace 27); its accessors carry the
/// converters' names.
/// </summary>
internal class LeftBorderTarget : CommonShapeElement
{
    public LeftBorderTarget()
    {
    }

    public override string ElementName
    {
        get { return "left"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<LeftBorderTarget>(deep);
    }
}
