/// <summary>
/// The m element (MissingTable of SpreadsheetML, namespace 22): an empty entry of a page-field
/// table list.
/// </summary>
internal class TableMElement : ContainerElement
{
    public TableMElement()
    {
    }

    public override string ElementName
    {
        get { return "m"; }
    }

    internal override byte NamespaceId
    {
        get { return 22; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<TableMElement>(deep);
    }
}
