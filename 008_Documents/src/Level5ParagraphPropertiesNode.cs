/// <summary>
/// The lvl5pPr element (Level5ParagraphProperties, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class Level5ParagraphPropertiesNode : ParagraphPropertiesBase
{
    public Level5ParagraphPropertiesNode()
    {
    }

    /// <summary>
    /// ParagraphPropertiesBase receives these children and holds all shared behaviour. This class
    /// just names the element lvl5pPr.
    /// </summary>
    public Level5ParagraphPropertiesNode(params XmlNode[] children)
        : base(children)
    {
    }

    public Level5ParagraphPropertiesNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public Level5ParagraphPropertiesNode(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "lvl5pPr"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        // Uses CloneElement typed to this class. When deep is true, the child nodes are copied as
        // well.
        return this.CloneElement<Level5ParagraphPropertiesNode>(deep);
    }
}
