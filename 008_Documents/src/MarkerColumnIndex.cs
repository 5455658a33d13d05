/// <summary>
/// The col element (the column index of a marker, namespace 18): its text is the value.
/// </summary>
internal class MarkerColumnIndex : OpenXmlLeafTextElement
{
    public MarkerColumnIndex()
    {
    }

    public MarkerColumnIndex(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "col"; }
    }

    internal override byte NamespaceId
    {
        get { return 18; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<MarkerColumnIndex>(deep);
    }
}
