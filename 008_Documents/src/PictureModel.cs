/// <summary>
/// The CF element (ClipboardFormat, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class PictureModel : OpenXmlLeafTextElement
{
    public PictureModel()
    {
    }

    public PictureModel(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "CF"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<PictureModel>(deep);
    }
}
