/// <summary>
/// The lvl8pPr element (Level8ParagraphProperties, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class Level8ParagraphPropertiesNode : ParagraphPropertiesBase
{
    public Level8ParagraphPropertiesNode()
    {
    }

    /// <summary>
    /// ParagraphPropertiesBase takes the children as given. Only the element name and clone type
    /// are specific here.
    /// </summary>
    public Level8ParagraphPropertiesNode(params XmlNode[] children)
        : base(children)
    {
    }

    public Level8ParagraphPropertiesNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public Level8ParagraphPropertiesNode(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "lvl8pPr"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        // Delegates to CloneElement with this class as the type argument. deep also copies
        // descendants when true.
        return this.CloneElement<Level8ParagraphPropertiesNode>(deep);
    }
}
