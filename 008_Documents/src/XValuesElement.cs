/// <summary>
/// The xVal element (XValues, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class XValuesElement : AxisDataNode
{
    public XValuesElement()
    {
    }

    public XValuesElement(params XmlNode[] children)
        : base(children)
    {
    }

    public XValuesElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public XValuesElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "xVal"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<XValuesElement>(deep);
    }
}
