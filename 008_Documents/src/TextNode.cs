/// <summary>
/// The t element (Text, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class TextNode : OpenXmlLeafTextElement
{
    public TextNode()
    {
    }

    public TextNode(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "t"; }
    }

    internal override byte NamespaceId
    {
        get { return 10; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<TextNode>(deep);
    }
}
