/// <summary>
/// The numCache element (NumberingCache, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class NumberDataElement : NumberDataContent
{
    public NumberDataElement()
    {
    }

    public NumberDataElement(params XmlNode[] children)
        : base(children)
    {
    }

    public NumberDataElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public NumberDataElement(string outerXml)
        : base(outerXml)
    {
    }

    /// <summary>
    /// Only the element name and clone type come from here; the children table and child creation
    /// are inherited from NumberDataContent, the same content numLit has.
    /// </summary>
    public override string ElementName
    {
        get { return "numCache"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<NumberDataElement>(deep);
    }
}
