/// <summary>
/// The Dismiss element (DismissButton, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class DismissProperty : OpenXmlLeafTextElement
{
    public DismissProperty()
    {
    }

    public DismissProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "Dismiss"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<DismissProperty>(deep);
    }
}
