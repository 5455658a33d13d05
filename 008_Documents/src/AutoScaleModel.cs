/// <summary>
/// The AutoScale element (AutoScaleFont, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class AutoScaleModel : OpenXmlLeafTextElement
{
    public AutoScaleModel()
    {
    }

    public AutoScaleModel(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "AutoScale"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<AutoScaleModel>(deep);
    }
}
