/// <summary>
/// The ListItem element (ListItem, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class ListItemProperty : OpenXmlLeafTextElement
{
    public ListItemProperty()
    {
    }

    public ListItemProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "ListItem"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ListItemProperty>(deep);
    }
}
