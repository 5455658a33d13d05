/// <summary>
/// The firstFooter element (FirstFooter, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class FirstFooterPart : OpenXmlLeafTextElement
{
    public FirstFooterPart()
    {
    }

    public FirstFooterPart(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "firstFooter"; }
    }

    internal override byte NamespaceId
    {
        get { return 11; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<FirstFooterPart>(deep);
    }
}
