/// <summary>
/// The v element (Xstring of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class CellValueElement : OpenXmlLeafTextElement
{
    private static readonly string[] attributeNames = { "space" };
    private static readonly byte[] attributeNamespaces = { 1 };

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

    internal override ChildElement CreateChild(byte namespaceId, string localName)
    {
        if (namespaceId == 1 && localName == "space")
        {
            return new EnumConverter<ColumnWidthMode>();
        }
        return base.CreateChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<CellValueElement>(deep);
    }

    /// <summary>Sets the text.</summary>
    public void b(string text)
    {
        this.SetText(text);
    }

    /// <summary>The text.</summary>
    public string x()
    {
        return this.Text;
    }

    /// <summary>Sets xml:space.</summary>
    public void a(EnumConverter<ColumnWidthMode> value)
    {
        this.Attributes[0] = value;
    }
}
