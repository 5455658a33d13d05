/// <summary>
/// The v element (NumericValue, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class NumericValueElement : OpenXmlLeafTextElement
{
    public NumericValueElement()
    {
    }

    public NumericValueElement(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "v"; }
    }

    internal override byte NamespaceId
    {
        get { return 11; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<NumericValueElement>(deep);
    }
}
