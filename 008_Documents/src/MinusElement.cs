/// <summary>
/// The minus element (Minus, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class MinusElement : NumberDataSourceBase
{
    public MinusElement()
    {
    }

    public MinusElement(params XmlNode[] children)
        : base(children)
    {
    }

    public MinusElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public MinusElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "minus"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<MinusElement>(deep);
    }
}
