/// <summary>
/// The pPr element (ParagraphProperties, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class ParagraphPropertiesNode : ParagraphPropertiesBase
{
    public ParagraphPropertiesNode()
    {
    }

    public ParagraphPropertiesNode(params XmlNode[] children)
        : base(children)
    {
    }

    public ParagraphPropertiesNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ParagraphPropertiesNode(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "pPr"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ParagraphPropertiesNode>(deep);
    }
}
