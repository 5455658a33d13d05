/// <summary>
/// The v element (Xstring of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class CellValueElement : OpenXmlLeafTextElement
{
    private static readonly string[] attributeNames = {  };
    private static readonly byte[] attributeNamespaces = {  };

    public CellValueElement()
    {
    }

    public CellValueElement(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "v"; }
    }

    internal override byte NamespaceId
    {
        get { return 22; }
    }

    internal override string[] AttributeNames
    {
        get { return attributeNames; }
    }

    internal override byte[] AttributeFlags
    {
        get { return attributeNamespaces; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<CellValueElement>(deep);
    }
}
