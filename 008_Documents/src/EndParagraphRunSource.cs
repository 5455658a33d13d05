/// <summary>
/// The endParaRPr element (EndParagraphRunProperties, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class EndParagraphRunSource : RunPropertiesTarget
{
    public EndParagraphRunSource()
    {
    }

    public EndParagraphRunSource(params XmlNode[] children)
        : base(children)
    {
    }

    public EndParagraphRunSource(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public EndParagraphRunSource(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "endParaRPr"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<EndParagraphRunSource>(deep);
    }
}
