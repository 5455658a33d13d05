/// <summary>
/// The folHlink element (FollowedHyperlinkColor, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class FollowedHyperlinkColorElement : ColorModelSource
{
    public FollowedHyperlinkColorElement()
    {
    }

    public override string ElementName
    {
        get { return "folHlink"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<FollowedHyperlinkColorElement>(deep);
    }
}
