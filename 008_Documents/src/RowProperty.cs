/// <summary>
/// The Row element (CommentRowTarget, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class RowProperty : OpenXmlLeafTextElement
{
    public RowProperty()
    {
    }

    public RowProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "Row"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<RowProperty>(deep);
    }
}
