/// <summary>
/// The txPr element (TextProperties, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class TextBodyElement2 : TextBodyBase
{
    public TextBodyElement2()
    {
    }

    public TextBodyElement2(params XmlNode[] children)
        : base(children)
    {
    }

    public TextBodyElement2(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public TextBodyElement2(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "txPr"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<TextBodyElement2>(deep);
    }
}
