/// <summary>
/// The rPr element (RunProperties, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class RunPropertiesElement : RunPropertiesTarget
{
    public RunPropertiesElement()
    {
    }

    public RunPropertiesElement(params XmlNode[] children)
        : base(children)
    {
    }

    public RunPropertiesElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public RunPropertiesElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "rPr"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<RunPropertiesElement>(deep);
    }
}
