/// <summary>
/// The right element (RightStroke, namespace 27); its accessors carry the
/// converters' names.
/// </summary>
internal class RightBorderTarget : CommonShapeElement
{
    public RightBorderTarget()
    {
    }

    public override string ElementName
    {
        get { return "right"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<RightBorderTarget>(deep);
    }
}
