/// <summary>
/// The Page element (ScrollBarPageIncrement, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class PageProperty : OpenXmlLeafTextElement
{
    public PageProperty()
    {
    }

    public PageProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "Page"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<PageProperty>(deep);
    }
}
