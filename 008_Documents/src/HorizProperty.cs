/// <summary>
/// The Horiz element (HorizontalScrollBar, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class HorizProperty : OpenXmlLeafTextElement
{
    public HorizProperty()
    {
    }

    public HorizProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "Horiz"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<HorizProperty>(deep);
    }
}
