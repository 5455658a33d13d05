/// <summary>
/// The separator element (Separator, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class SeparatorElement : OpenXmlLeafTextElement
{
    public SeparatorElement()
    {
    }

    public SeparatorElement(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "separator"; }
    }

    internal override byte NamespaceId
    {
        get { return 11; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<SeparatorElement>(deep);
    }
}
