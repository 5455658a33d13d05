/// <summary>
/// The FmlaLink element (FormulaLink, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class FmlaLinkProperty : OpenXmlLeafTextElement
{
    public FmlaLinkProperty()
    {
    }

    public FmlaLinkProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "FmlaLink"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<FmlaLinkProperty>(deep);
    }
}
