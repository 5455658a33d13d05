/// <summary>
/// The MapOCX element (MapOcxControl, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class MapOcxProperty : OpenXmlLeafTextElement
{
    public MapOcxProperty()
    {
    }

    public MapOcxProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "MapOCX"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<MapOcxProperty>(deep);
    }
}
