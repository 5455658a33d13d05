/// <summary>
/// The Characters application property (namespace 3): its text is the value.
/// </summary>
internal class CharactersProperty : TextElement
{
    public CharactersProperty()
    {
    }

    public CharactersProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "Characters"; }
    }

    internal override byte NamespaceId
    {
        get { return 3; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<CharactersProperty>(deep);
    }
}
