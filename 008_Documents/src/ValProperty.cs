/// <summary>
/// The Val element (ScrollBarPosition, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class ValProperty : OpenXmlLeafTextElement
{
    public ValProperty()
    {
    }

    public ValProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "Val"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ValProperty>(deep);
    }
}
