/// <summary>
/// The MoveWithCells element (MoveWithCells, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class MoveWithCellsProperty : OpenXmlLeafTextElement
{
    public MoveWithCellsProperty()
    {
    }

    public MoveWithCellsProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "MoveWithCells"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<MoveWithCellsProperty>(deep);
    }
}
