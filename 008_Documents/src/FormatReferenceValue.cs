/// <summary>
/// The name element (TrendlineName, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class FormatReferenceValue : OpenXmlLeafTextElement
{
    public FormatReferenceValue()
    {
    }

    public FormatReferenceValue(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "name"; }
    }

    internal override byte NamespaceId
    {
        get { return 11; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<FormatReferenceValue>(deep);
    }
}
