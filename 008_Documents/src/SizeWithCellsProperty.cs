/// <summary>
/// The SizeWithCells element (ResizeWithCells, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class SizeWithCellsProperty : OpenXmlLeafTextElement
{
    public SizeWithCellsProperty()
    {
    }

    public SizeWithCellsProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "SizeWithCells"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<SizeWithCellsProperty>(deep);
    }
}
