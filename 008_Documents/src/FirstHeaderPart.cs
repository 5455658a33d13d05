/// <summary>
/// The firstHeader element (FirstHeader, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class FirstHeaderPart : OpenXmlLeafTextElement
{
    public FirstHeaderPart()
    {
    }

    public FirstHeaderPart(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "firstHeader"; }
    }

    internal override byte NamespaceId
    {
        get { return 11; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<FirstHeaderPart>(deep);
    }
}
