/// <summary>
/// The FirstButton element (FirstButton, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class FirstButtonProperty : OpenXmlLeafTextElement
{
    public FirstButtonProperty()
    {
    }

    public FirstButtonProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "FirstButton"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<FirstButtonProperty>(deep);
    }
}
