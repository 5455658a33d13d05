/// <summary>
/// The row element (the row index of a marker, namespace 18): its text is the value.
/// </summary>
internal class MarkerRowIndex : OpenXmlLeafTextElement
{
    public MarkerRowIndex()
    {
    }

    public MarkerRowIndex(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "row"; }
    }

    internal override byte NamespaceId
    {
        get { return 18; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<MarkerRowIndex>(deep);
    }
}
