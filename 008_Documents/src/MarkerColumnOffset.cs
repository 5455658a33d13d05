/// <summary>
/// The colOff element (the column offset of a marker, in EMU, namespace 18): its text is the value.
/// </summary>
internal class MarkerColumnOffset : OpenXmlLeafTextElement
{
    public MarkerColumnOffset()
    {
    }

    public MarkerColumnOffset(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "colOff"; }
    }

    internal override byte NamespaceId
    {
        get { return 18; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<MarkerColumnOffset>(deep);
    }
}
