/// <summary>
/// The lvl9pPr element (Level9ParagraphProperties, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class Level9ParagraphPropertiesNode : ParagraphPropertiesBase
{
    public Level9ParagraphPropertiesNode()
    {
    }

    /// <summary>
    /// The children pass unchanged to ParagraphPropertiesBase, which owns all parsing and child
    /// rules for every level.
    /// </summary>
    public Level9ParagraphPropertiesNode(params XmlNode[] children)
        : base(children)
    {
    }

    public Level9ParagraphPropertiesNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public Level9ParagraphPropertiesNode(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "lvl9pPr"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        // CloneElement typed with this class performs the copy. With deep true, child nodes are
        // copied too.
        return this.CloneElement<Level9ParagraphPropertiesNode>(deep);
    }
}
