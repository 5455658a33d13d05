/// <summary>
/// The RowHidden element (RowHidden, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class RowHiddenProperty : OpenXmlLeafTextElement
{
    public RowHiddenProperty()
    {
    }

    public RowHiddenProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "RowHidden"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<RowHiddenProperty>(deep);
    }
}
