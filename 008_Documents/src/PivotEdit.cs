/// <summary>
/// The pivotEdit element (pivotEdit of SpreadsheetML, namespace 53); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class PivotEdit : CompositeSchemaElement
{
    private static readonly string[] attributeNames = {  };
    private static readonly byte[] attributeNamespaces = {  };

    public PivotEdit()
    {
    }

    public PivotEdit(params XmlNode[] children)
        : base(children)
    {
    }

    public PivotEdit(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public PivotEdit(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "pivotEdit"; }
    }

    internal override byte NamespaceId
    {
        get { return 53; }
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
        return this.CloneElement<PivotEdit>(deep);
    }
}
