/// <summary>
/// The borderbottom element (BottomBorder, namespace 28); its accessors carry the
/// converters' names.
/// </summary>
internal class BorderBottomModel : StyleTarget
{
    public BorderBottomModel()
    {
    }

    public override string ElementName
    {
        get { return "borderbottom"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<BorderBottomModel>(deep);
    }
}
