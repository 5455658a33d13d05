/// <summary>
/// The Disabled element (Disabled, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class DisabledProperty : OpenXmlLeafTextElement
{
    public DisabledProperty()
    {
    }

    public DisabledProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "Disabled"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<DisabledProperty>(deep);
    }
}
