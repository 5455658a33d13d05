/// <summary>
/// The rowOff element (the row offset of a marker, in EMU, namespace 18): its text is the value.
/// </summary>
internal class MarkerRowOffset : OpenXmlLeafTextElement
{
    public MarkerRowOffset()
    {
    }

    public MarkerRowOffset(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "rowOff"; }
    }

    internal override byte NamespaceId
    {
        get { return 18; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<MarkerRowOffset>(deep);
    }
}
