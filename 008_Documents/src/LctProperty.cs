/// <summary>
/// The LCT element (ListBoxCallbackType, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class LctProperty : OpenXmlLeafTextElement
{
    public LctProperty()
    {
    }

    public LctProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "LCT"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<LctProperty>(deep);
    }
}
