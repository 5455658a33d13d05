/// <summary>
/// The DefaultSize element (DefaultSize, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class DefaultSizeProperty : OpenXmlLeafTextElement
{
    public DefaultSizeProperty()
    {
    }

    public DefaultSizeProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "DefaultSize"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<DefaultSizeProperty>(deep);
    }
}
