/// <summary>
/// The bgClr element (BackgroundColor, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class ColorModelSource : ColorChoiceBase
{
    public ColorModelSource()
    {
    }

    public ColorModelSource(params XmlNode[] children)
        : base(children)
    {
    }

    public ColorModelSource(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ColorModelSource(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "bgClr"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ColorModelSource>(deep);
    }
}
