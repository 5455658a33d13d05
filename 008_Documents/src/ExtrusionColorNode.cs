/// <summary>
/// The extrusionClr element (ExtrusionColor, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class ExtrusionColorNode : ColorChoiceBase
{
    public ExtrusionColorNode()
    {
    }

    public ExtrusionColorNode(params XmlNode[] children)
        : base(children)
    {
    }

    public ExtrusionColorNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ExtrusionColorNode(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "extrusionClr"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ExtrusionColorNode>(deep);
    }
}
