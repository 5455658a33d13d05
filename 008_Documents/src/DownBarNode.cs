/// <summary>
/// The downBars element (DownBars, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class DownBarNode : UpDownBarBaseNode
{
    public DownBarNode()
    {
    }

    public DownBarNode(params XmlNode[] children)
        : base(children)
    {
    }

    public DownBarNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public DownBarNode(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "downBars"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<DownBarNode>(deep);
    }
}
