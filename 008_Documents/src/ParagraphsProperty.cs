/// <summary>
/// The Paragraphs application property (namespace 3): its text is the value.
/// </summary>
internal class ParagraphsProperty : TextElement
{
    public ParagraphsProperty()
    {
    }

    public ParagraphsProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "Paragraphs"; }
    }

    internal override byte NamespaceId
    {
        get { return 3; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ParagraphsProperty>(deep);
    }
}
