/// <summary>
/// The folHlink element (FollowedHyperlinkColor, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class FollowedHyperlinkColorElement : ColorBase2
{
    public FollowedHyperlinkColorElement()
    {
    }

    public FollowedHyperlinkColorElement(params XmlNode[] children)
        : base(children)
    {
    }

    public FollowedHyperlinkColorElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public FollowedHyperlinkColorElement(string outerXml)
        : base(outerXml)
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
