/// <summary>
/// The SelType element (SelectionType, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class SelTypeModel : OpenXmlLeafTextElement
{
    public SelTypeModel()
    {
    }

    public SelTypeModel(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "SelType"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<SelTypeModel>(deep);
    }
}
