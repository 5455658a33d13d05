/// <summary>
/// The MultiLine element (MultiLine, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class MultiLineProperty : OpenXmlLeafTextElement
{
    public MultiLineProperty()
    {
    }

    public MultiLineProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "MultiLine"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<MultiLineProperty>(deep);
    }
}
