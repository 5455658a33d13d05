/// <summary>
/// The rich element (RichText, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class TextBodyElement : TextBodyBase
{
    public TextBodyElement()
    {
    }

    public TextBodyElement(params XmlNode[] children)
        : base(children)
    {
    }

    public TextBodyElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public TextBodyElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "rich"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<TextBodyElement>(deep);
    }
}
