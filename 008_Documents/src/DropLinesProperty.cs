/// <summary>
/// The DropLines element (DropLines, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class DropLinesProperty : OpenXmlLeafTextElement
{
    public DropLinesProperty()
    {
    }

    public DropLinesProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "DropLines"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<DropLinesProperty>(deep);
    }
}
