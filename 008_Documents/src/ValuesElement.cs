/// <summary>
/// The val element (Values, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class ValuesElement : NumberDataSourceBase
{
    public ValuesElement()
    {
    }

    public ValuesElement(params XmlNode[] children)
        : base(children)
    {
    }

    public ValuesElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ValuesElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "val"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ValuesElement>(deep);
    }
}
