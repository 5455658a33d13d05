/// <summary>
/// The Min element (ScrollBarMin, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class MinProperty : OpenXmlLeafTextElement
{
    public MinProperty()
    {
    }

    public MinProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "Min"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<MinProperty>(deep);
    }
}
