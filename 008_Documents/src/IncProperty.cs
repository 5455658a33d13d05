/// <summary>
/// The Inc element (ScrollBarIncrement, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class IncProperty : OpenXmlLeafTextElement
{
    public IncProperty()
    {
    }

    public IncProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "Inc"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<IncProperty>(deep);
    }
}
