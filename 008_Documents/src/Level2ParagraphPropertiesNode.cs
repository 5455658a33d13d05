/// <summary>
/// The lvl2pPr element (Level2ParagraphProperties, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class Level2ParagraphPropertiesNode : ParagraphPropertiesBase
{
    public Level2ParagraphPropertiesNode()
    {
    }

    /// <summary>
    /// Passes the children through to ParagraphPropertiesBase. Only ElementName and CloneNode
    /// differ from the other levels.
    /// </summary>
    public Level2ParagraphPropertiesNode(params XmlNode[] children)
        : base(children)
    {
    }

    public Level2ParagraphPropertiesNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public Level2ParagraphPropertiesNode(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "lvl2pPr"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        // CloneElement receives this class as its type argument. A true deep also copies child
        // nodes, in the usual XmlNode sense.
        return this.CloneElement<Level2ParagraphPropertiesNode>(deep);
    }
}
