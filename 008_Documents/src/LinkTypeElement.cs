/// <summary>
/// The LinkType element (LinkType, namespace 27); its accessors carry the
/// converters' names.
/// </summary>
internal class LinkTypeElement : OpenXmlLeafTextElement
{
    public LinkTypeElement()
    {
    }

    public LinkTypeElement(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "LinkType"; }
    }

    internal override byte NamespaceId
    {
        get { return 27; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<LinkTypeElement>(deep);
    }
}
