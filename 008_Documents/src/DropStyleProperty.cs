/// <summary>
/// The DropStyle element (DropStyle, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class DropStyleProperty : OpenXmlLeafTextElement
{
    public DropStyleProperty()
    {
    }

    public DropStyleProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "DropStyle"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<DropStyleProperty>(deep);
    }
}
