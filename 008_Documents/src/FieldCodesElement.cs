/// <summary>
/// The FieldCodes element (FieldCodes, namespace 27); its accessors carry the
/// converters' names.
/// </summary>
internal class FieldCodesElement : OpenXmlLeafTextElement
{
    public FieldCodesElement()
    {
    }

    public FieldCodesElement(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "FieldCodes"; }
    }

    internal override byte NamespaceId
    {
        get { return 27; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<FieldCodesElement>(deep);
    }
}
