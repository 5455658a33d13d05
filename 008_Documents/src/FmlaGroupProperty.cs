/// <summary>
/// The FmlaGroup element (FormulaGroup, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class FmlaGroupProperty : OpenXmlLeafTextElement
{
    public FmlaGroupProperty()
    {
    }

    public FmlaGroupProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "FmlaGroup"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<FmlaGroupProperty>(deep);
    }
}
