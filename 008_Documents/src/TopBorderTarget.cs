/// <summary>
/// The top element (TopStroke, namespace 27); its accessors carry the
/// converters' names.
/// </summary>
internal class TopBorderTarget : CommonShapeElement
{
    public TopBorderTarget()
    {
    }

    public override string ElementName
    {
        get { return "top"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<TopBorderTarget>(deep);
    }
}
