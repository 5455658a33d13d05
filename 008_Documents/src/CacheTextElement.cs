/// <summary>
/// The oddFooter element (OddFooter, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class CacheTextElement : OpenXmlLeafTextElement
{
    public CacheTextElement()
    {
    }

    public CacheTextElement(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "oddFooter"; }
    }

    internal override byte NamespaceId
    {
        get { return 11; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<CacheTextElement>(deep);
    }
}
