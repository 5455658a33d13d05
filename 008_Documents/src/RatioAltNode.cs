/// <summary>
/// The sy element (ScaleY, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class RatioAltNode : RatioBase
{
    public RatioAltNode()
    {
    }

    public override string ElementName
    {
        get { return "sy"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<RatioAltNode>(deep);
    }
}
