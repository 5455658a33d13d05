/// <summary>
/// The AutoFill element (AutoFill, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class AutoFillModel : OpenXmlLeafTextElement
{
    public AutoFillModel()
    {
    }

    public AutoFillModel(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "AutoFill"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<AutoFillModel>(deep);
    }
}
