/// <summary>
/// The WidthMin element (MinDropDownWidth, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class WidthMinProperty : OpenXmlLeafTextElement
{
    public WidthMinProperty()
    {
    }

    public WidthMinProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "WidthMin"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<WidthMinProperty>(deep);
    }
}
