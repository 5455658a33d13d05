/// <summary>
/// The upBars element (UpBars, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class UpDownBarNode : UpDownBarBaseNode
{
    public UpDownBarNode()
    {
    }

    public UpDownBarNode(params XmlNode[] children)
        : base(children)
    {
    }

    public UpDownBarNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public UpDownBarNode(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "upBars"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<UpDownBarNode>(deep);
    }
}
