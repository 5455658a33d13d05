/// <summary>
/// The Checked element (Checked, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class CheckedModel : OpenXmlLeafTextElement
{
    public CheckedModel()
    {
    }

    public CheckedModel(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "Checked"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<CheckedModel>(deep);
    }
}
