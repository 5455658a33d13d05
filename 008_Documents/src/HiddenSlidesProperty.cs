/// <summary>
/// The HiddenSlides application property (namespace 3): its text is the value.
/// </summary>
internal class HiddenSlidesProperty : TextElement
{
    public HiddenSlidesProperty()
    {
    }

    public HiddenSlidesProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "HiddenSlides"; }
    }

    internal override byte NamespaceId
    {
        get { return 3; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<HiddenSlidesProperty>(deep);
    }
}
