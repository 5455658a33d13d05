/// <summary>
/// The Pages application property (namespace 3): its text is the value.
/// </summary>
internal class PagesProperty : TextElement
{
    public PagesProperty()
    {
    }

    public PagesProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "Pages"; }
    }

    internal override byte NamespaceId
    {
        get { return 3; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<PagesProperty>(deep);
    }
}
