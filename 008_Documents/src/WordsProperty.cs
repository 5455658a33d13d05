/// <summary>
/// The Words application property (namespace 3): its text is the value.
/// </summary>
internal class WordsProperty : TextElement
{
    public WordsProperty()
    {
    }

    public WordsProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "Words"; }
    }

    internal override byte NamespaceId
    {
        get { return 3; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<WordsProperty>(deep);
    }
}
