/// <summary>
/// A cell marker (MarkerType): the column, column offset, row and row offset, each a
/// spreadsheet drawing (namespace 18) text child. The from and to markers of a sheet object anchor
/// and of a drawing anchor derive from it.
/// </summary>
internal abstract class MarkerBase : CompositeSchemaElement
{
    private static readonly string[] childNames = { "col", "colOff", "row", "rowOff" };
    private static readonly byte[] childNamespaces = { 18, 18, 18, 18 };

    protected MarkerBase()
    {
    }

    protected MarkerBase(params XmlNode[] children)
        : base(children)
    {
    }

    protected MarkerBase(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    protected MarkerBase(string outerXml)
        : base(outerXml)
    {
    }

    internal override byte NamespaceId
    {
        get { return 22; }
    }

    internal override string[] ChildNames
    {
        get { return childNames; }
    }

    internal override byte[] ChildKinds
    {
        get { return childNamespaces; }
    }

    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 18)
        {
            switch (localName)
            {
                case "col": return new MarkerColumnIndex();
                case "colOff": return new MarkerColumnOffset();
                case "row": return new MarkerRowIndex();
                case "rowOff": return new MarkerRowOffset();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public MarkerColumnIndex ColumnIndex
    {
        get { return this.GetElement<MarkerColumnIndex>(0); }
        set { this.SetElement(0, value); }
    }

    public MarkerColumnOffset ColumnOffset
    {
        get { return this.GetElement<MarkerColumnOffset>(1); }
        set { this.SetElement(1, value); }
    }

    public MarkerRowIndex RowIndex
    {
        get { return this.GetElement<MarkerRowIndex>(2); }
        set { this.SetElement(2, value); }
    }

    public MarkerRowOffset RowOffset
    {
        get { return this.GetElement<MarkerRowOffset>(3); }
        set { this.SetElement(3, value); }
    }
}
