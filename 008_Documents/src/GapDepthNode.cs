/// <summary>
/// The gapDepth element (GapDepth, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class GapDepthNode : GapDepthBase
{
    public GapDepthNode()
    {
    }

    public override string ElementName
    {
        get { return "gapDepth"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<GapDepthNode>(deep);
    }
}
