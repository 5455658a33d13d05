/// <summary>
/// The CharactersWithSpaces application property (namespace 3): its text is the value.
/// </summary>
internal class CharactersWithSpacesProperty : TextElement
{
    public CharactersWithSpacesProperty()
    {
    }

    public CharactersWithSpacesProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "CharactersWithSpaces"; }
    }

    internal override byte NamespaceId
    {
        get { return 3; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<CharactersWithSpacesProperty>(deep);
    }
}
