/// <summary>
/// The f element (Formula, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class FormulaElement2 : OpenXmlLeafTextElement
{
    public FormulaElement2()
    {
    }

    public FormulaElement2(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "f"; }
    }

    internal override byte NamespaceId
    {
        get { return 11; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<FormulaElement2>(deep);
    }
}
