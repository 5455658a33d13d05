/// <summary>
/// The borderleft element (LeftBorder, namespace 28); its accessors carry the
/// converters' names.
/// </summary>
internal class BorderLeftModel : StyleTarget
{
    public BorderLeftModel()
    {
    }

    public override string ElementName
    {
        get { return "borderleft"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<BorderLeftModel>(deep);
    }
}
