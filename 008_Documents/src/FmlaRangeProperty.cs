/// <summary>
/// The FmlaRange element (FormulaRange, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class FmlaRangeProperty : OpenXmlLeafTextElement
{
    public FmlaRangeProperty()
    {
    }

    public FmlaRangeProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "FmlaRange"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<FmlaRangeProperty>(deep);
    }
}
