/// <summary>
/// The TextVAlign element (VerticalTextAlignment, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class TextVAlignModel : OpenXmlLeafTextElement
{
    public TextVAlignModel()
    {
    }

    public TextVAlignModel(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "TextVAlign"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<TextVAlignModel>(deep);
    }
}
