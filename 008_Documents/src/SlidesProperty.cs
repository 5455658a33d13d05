/// <summary>
/// The Slides application property (namespace 3): its text is the value.
/// </summary>
internal class SlidesProperty : TextElement
{
    public SlidesProperty()
    {
    }

    public SlidesProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "Slides"; }
    }

    internal override byte NamespaceId
    {
        get { return 3; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<SlidesProperty>(deep);
    }
}
