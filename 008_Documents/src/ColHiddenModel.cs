/// <summary>
/// The ColHidden element (ColumnHidden, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class ColHiddenModel : OpenXmlLeafTextElement
{
    public ColHiddenModel()
    {
    }

    public ColHiddenModel(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "ColHidden"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ColHiddenModel>(deep);
    }
}
