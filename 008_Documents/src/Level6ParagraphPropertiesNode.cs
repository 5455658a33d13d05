/// <summary>
/// The lvl6pPr element (Level6ParagraphProperties, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class Level6ParagraphPropertiesNode : ParagraphPropertiesBase
{
    public Level6ParagraphPropertiesNode()
    {
    }

    /// <summary>
    /// The children are forwarded unchanged to ParagraphPropertiesBase, where every child and
    /// attribute rule is kept.
    /// </summary>
    public Level6ParagraphPropertiesNode(params XmlNode[] children)
        : base(children)
    {
    }

    public Level6ParagraphPropertiesNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public Level6ParagraphPropertiesNode(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "lvl6pPr"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        // CloneElement gets this class as its type argument. A true deep copies descendants as
        // XmlNode does.
        return this.CloneElement<Level6ParagraphPropertiesNode>(deep);
    }
}
