/// <summary>
/// The bordertop element (TopBorder, namespace 28); its accessors carry the
/// converters' names.
/// </summary>
internal class BorderTopModel : StyleTarget
{
    public BorderTopModel()
    {
    }

    public override string ElementName
    {
        get { return "bordertop"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<BorderTopModel>(deep);
    }
}
