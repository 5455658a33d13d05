/// <summary>
/// The VScroll element (VerticalScrollBar, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class VScrollModel : OpenXmlLeafTextElement
{
    public VScrollModel()
    {
    }

    public VScrollModel(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "VScroll"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<VScrollModel>(deep);
    }
}
