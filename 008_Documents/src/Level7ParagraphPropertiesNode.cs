/// <summary>
/// The lvl7pPr element (Level7ParagraphProperties, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class Level7ParagraphPropertiesNode : ParagraphPropertiesBase
{
    public Level7ParagraphPropertiesNode()
    {
    }

    /// <summary>
    /// Forwards the children to ParagraphPropertiesBase. Apart from the name lvl7pPr, behaviour is
    /// shared with the other levels.
    /// </summary>
    public Level7ParagraphPropertiesNode(params XmlNode[] children)
        : base(children)
    {
    }

    public Level7ParagraphPropertiesNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public Level7ParagraphPropertiesNode(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "lvl7pPr"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        // Copies through CloneElement typed with this class. deep controls whether child nodes are
        // included.
        return this.CloneElement<Level7ParagraphPropertiesNode>(deep);
    }
}
