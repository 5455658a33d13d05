/// <summary>
/// The evenFooter element (EvenFooter, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class EvenFooterPart : OpenXmlLeafTextElement
{
    public EvenFooterPart()
    {
    }

    public EvenFooterPart(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "evenFooter"; }
    }

    internal override byte NamespaceId
    {
        get { return 11; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<EvenFooterPart>(deep);
    }
}
