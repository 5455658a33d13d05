/// <summary>
/// The Camera element (CameraObject, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class CameraModel : OpenXmlLeafTextElement
{
    public CameraModel()
    {
    }

    public CameraModel(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "Camera"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<CameraModel>(deep);
    }
}
