/// <summary>
/// The Cancel element (CancelButton, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class CancelModel : OpenXmlLeafTextElement
{
    public CancelModel()
    {
    }

    public CancelModel(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "Cancel"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<CancelModel>(deep);
    }
}
