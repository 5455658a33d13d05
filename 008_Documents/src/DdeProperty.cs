/// <summary>
/// The DDE element (DdeObject, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class DdeProperty : OpenXmlLeafTextElement
{
    public DdeProperty()
    {
    }

    public DdeProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "DDE"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<DdeProperty>(deep);
    }
}
