/// <summary>
/// The yVal element (YValues, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class YValuesElement : NumberDataSourceBase
{
    public YValuesElement()
    {
    }

    public YValuesElement(params XmlNode[] children)
        : base(children)
    {
    }

    public YValuesElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public YValuesElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "yVal"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<YValuesElement>(deep);
    }
}
