/// <summary>
/// The Visible element (Visible, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class VisibleModel : OpenXmlLeafTextElement
{
    public VisibleModel()
    {
    }

    public VisibleModel(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "Visible"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<VisibleModel>(deep);
    }
}
