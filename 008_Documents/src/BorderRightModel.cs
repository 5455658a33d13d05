/// <summary>
/// The borderright element (RightBorder, namespace 28); its accessors carry the
/// converters' names.
/// </summary>
internal class BorderRightModel : StyleTarget
{
    public BorderRightModel()
    {
    }

    public override string ElementName
    {
        get { return "borderright"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<BorderRightModel>(deep);
    }
}
