/// <summary>
/// The RecalcAlways element (RecalculateAlways, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class RecalcAlwaysProperty : OpenXmlLeafTextElement
{
    public RecalcAlwaysProperty()
    {
    }

    public RecalcAlwaysProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "RecalcAlways"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<RecalcAlwaysProperty>(deep);
    }
}
