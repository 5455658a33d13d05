/// <summary>
/// The Anchor element (Anchor, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class AnchorModel : OpenXmlLeafTextElement
{
    public AnchorModel()
    {
    }

    public AnchorModel(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "Anchor"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<AnchorModel>(deep);
    }
}
