/// <summary>
/// The Default element (DefaultButton, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class DefaultProperty : OpenXmlLeafTextElement
{
    public DefaultProperty()
    {
    }

    public DefaultProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "Default"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<DefaultProperty>(deep);
    }
}
