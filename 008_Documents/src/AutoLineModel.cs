/// <summary>
/// The AutoLine element (AutoLine, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class AutoLineModel : OpenXmlLeafTextElement
{
    public AutoLineModel()
    {
    }

    public AutoLineModel(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "AutoLine"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<AutoLineModel>(deep);
    }
}
