/// <summary>
/// The defPPr element (DefaultParagraphProperties, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class DefaultParagraphPropertiesNode : ParagraphPropertiesBase
{
    public DefaultParagraphPropertiesNode()
    {
    }

    public DefaultParagraphPropertiesNode(params XmlNode[] children)
        : base(children)
    {
    }

    public DefaultParagraphPropertiesNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public DefaultParagraphPropertiesNode(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "defPPr"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<DefaultParagraphPropertiesNode>(deep);
    }
}
