/// <summary>
/// The gapWidth element (GapWidth, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class GapWidthElement : GapDepthBase
{
    public GapWidthElement()
    {
    }

    public override string ElementName
    {
        get { return "gapWidth"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<GapWidthElement>(deep);
    }
}
