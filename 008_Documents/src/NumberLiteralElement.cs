/// <summary>
/// The numLit element (NumberLiteral, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class NumberLiteralElement : NumberDataContent
{
    public NumberLiteralElement()
    {
    }

    public NumberLiteralElement(params XmlNode[] children)
        : base(children)
    {
    }

    public NumberLiteralElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public NumberLiteralElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "numLit"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<NumberLiteralElement>(deep);
    }
}
