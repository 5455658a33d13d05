/// <summary>
/// The Column element (CommentColumnTarget, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class ColumnModel : OpenXmlLeafTextElement
{
    public ColumnModel()
    {
    }

    public ColumnModel(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "Column"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ColumnModel>(deep);
    }
}
