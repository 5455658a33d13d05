/// <summary>
/// The lvl3pPr element (Level3ParagraphProperties, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class Level3ParagraphPropertiesNode : ParagraphPropertiesBase
{
    public Level3ParagraphPropertiesNode()
    {
    }

    /// <summary>
    /// All child handling lives in ParagraphPropertiesBase, so the given children are handed over
    /// unchanged.
    /// </summary>
    public Level3ParagraphPropertiesNode(params XmlNode[] children)
        : base(children)
    {
    }

    public Level3ParagraphPropertiesNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public Level3ParagraphPropertiesNode(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "lvl3pPr"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        // Delegates copying to CloneElement typed with this class. The deep flag decides whether
        // descendants are copied too.
        return this.CloneElement<Level3ParagraphPropertiesNode>(deep);
    }
}
