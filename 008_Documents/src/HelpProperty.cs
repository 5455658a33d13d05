/// <summary>
/// The Help element (HelpButton, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class HelpProperty : OpenXmlLeafTextElement
{
    public HelpProperty()
    {
    }

    public HelpProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "Help"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<HelpProperty>(deep);
    }
}
