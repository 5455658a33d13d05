/// <summary>
/// The UIObj element (UIObject, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class UiObjModel : OpenXmlLeafTextElement
{
    public UiObjModel()
    {
    }

    public UiObjModel(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "UIObj"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<UiObjModel>(deep);
    }
}
