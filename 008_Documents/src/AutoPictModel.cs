/// <summary>
/// The AutoPict element (AutoSizePicture, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class AutoPictModel : OpenXmlLeafTextElement
{
    public AutoPictModel()
    {
    }

    public AutoPictModel(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "AutoPict"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<AutoPictModel>(deep);
    }
}
