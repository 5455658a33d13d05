/// <summary>
/// The oddHeader element (OddHeader, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class OddHeaderPart : OpenXmlLeafTextElement
{
    public OddHeaderPart()
    {
    }

    public OddHeaderPart(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "oddHeader"; }
    }

    internal override byte NamespaceId
    {
        get { return 11; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<OddHeaderPart>(deep);
    }
}
