/// <summary>
/// The TextHAlign element (HorizontalTextAlignment, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class TextHAlignProperty : OpenXmlLeafTextElement
{
    public TextHAlignProperty()
    {
    }

    public TextHAlignProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "TextHAlign"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<TextHAlignProperty>(deep);
    }
}
