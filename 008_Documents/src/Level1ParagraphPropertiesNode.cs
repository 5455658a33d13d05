/// <summary>
/// The lvl1pPr element (Level1ParagraphProperties, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class Level1ParagraphPropertiesNode : ParagraphPropertiesBase
{
    public Level1ParagraphPropertiesNode()
    {
    }

    /// <summary>
    /// The children go straight to ParagraphPropertiesBase, which handles all children and
    /// attributes. This class only fixes the element name.
    /// </summary>
    public Level1ParagraphPropertiesNode(params XmlNode[] children)
        : base(children)
    {
    }

    public Level1ParagraphPropertiesNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public Level1ParagraphPropertiesNode(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "lvl1pPr"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        // Copies through CloneElement with this class as the type argument. As with XmlNode, deep
        // also copies the descendants.
        return this.CloneElement<Level1ParagraphPropertiesNode>(deep);
    }
}
