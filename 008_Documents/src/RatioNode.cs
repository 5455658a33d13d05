/// <summary>
/// The sx element (ScaleX, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class RatioNode : RatioBase
{
    public RatioNode()
    {
    }

    public override string ElementName
    {
        get { return "sx"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<RatioNode>(deep);
    }
}
