/// <summary>
/// The MultiSel element (MultiSelections, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class MultiSelProperty : OpenXmlLeafTextElement
{
    public MultiSelProperty()
    {
    }

    public MultiSelProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "MultiSel"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<MultiSelProperty>(deep);
    }
}
