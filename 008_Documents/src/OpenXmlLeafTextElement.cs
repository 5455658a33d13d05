/// <summary>
/// A leaf element whose content is one text value (the twin of TextElement that names its value
/// factory CreateTextChild or CreateFromText).
/// </summary>
internal abstract class OpenXmlLeafTextElement : TextElement
{
    protected OpenXmlLeafTextElement()
    {
    }

    protected OpenXmlLeafTextElement(string text)
        : base(text)
    {
    }

    internal virtual ChildElement CreateTextChild(string text)
    {
        return null;
    }

    internal virtual ChildElement CreateFromText(string text)
    {
        return null;
    }

    internal override ChildElement CreateValue(string value)
    {
        return this.CreateTextChild(value) ?? this.CreateFromText(value) ?? base.CreateValue(value);
    }
}
