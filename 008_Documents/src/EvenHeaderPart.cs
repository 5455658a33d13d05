/// <summary>
/// The evenHeader element (EvenHeader, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class EvenHeaderPart : OpenXmlLeafTextElement
{
    public EvenHeaderPart()
    {
    }

    public EvenHeaderPart(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "evenHeader"; }
    }

    internal override byte NamespaceId
    {
        get { return 11; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<EvenHeaderPart>(deep);
    }
}
