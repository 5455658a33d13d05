/// <summary>
/// The Dx element (ScrollBarWidth, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class DxModel : OpenXmlLeafTextElement
{
    public DxModel()
    {
    }

    public DxModel(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "Dx"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<DxModel>(deep);
    }
}
