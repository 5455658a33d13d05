/// <summary>
/// The lvl4pPr element (Level4ParagraphProperties, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class Level4ParagraphPropertiesNode : ParagraphPropertiesBase
{
    public Level4ParagraphPropertiesNode()
    {
    }

    /// <summary>
    /// The children go to ParagraphPropertiesBase unchanged. This subclass contributes only its
    /// element name and clone type.
    /// </summary>
    public Level4ParagraphPropertiesNode(params XmlNode[] children)
        : base(children)
    {
    }

    public Level4ParagraphPropertiesNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public Level4ParagraphPropertiesNode(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "lvl4pPr"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        // Clones via CloneElement with this class as the type argument. deep, as on XmlNode,
        // includes descendants.
        return this.CloneElement<Level4ParagraphPropertiesNode>(deep);
    }
}
