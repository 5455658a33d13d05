/// <summary>
/// The Sel element (SelectionEntry, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class SelModel : OpenXmlLeafTextElement
{
    public SelModel()
    {
    }

    public SelModel(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "Sel"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<SelModel>(deep);
    }
}
