/// <summary>
/// The ValidIds element (ValidIds, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class ValidIdsModel : OpenXmlLeafTextElement
{
    public ValidIdsModel()
    {
    }

    public ValidIdsModel(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "ValidIds"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ValidIdsModel>(deep);
    }
}
