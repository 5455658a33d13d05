/// <summary>
/// The formatCode element (FormatCode, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class FormatCodeElement : OpenXmlLeafTextElement
{
    public FormatCodeElement()
    {
    }

    public FormatCodeElement(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "formatCode"; }
    }

    internal override byte NamespaceId
    {
        get { return 11; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<FormatCodeElement>(deep);
    }
}
