/// <summary>
/// The tupleItems element (TupleItems of SpreadsheetML, namespace 53); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class TupleItems : CompositeSchemaElement
{
    /// <summary>
    /// The element declares no attributes, so both arrays are empty and give no attribute slots.
    /// Adding an attribute means adding an entry to each array at the same index.
    /// </summary>
    private static readonly string[] attributeNames = {  };
    private static readonly byte[] attributeNamespaces = {  };

    public TupleItems()
    {
    }

    public TupleItems(params XmlNode[] children)
        : base(children)
    {
    }

    public TupleItems(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public TupleItems(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "tupleItems"; }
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

    /// <summary>
    /// Clones through the generic helper so the copy stays a TupleItems; deep is passed through
    /// unchanged.
    /// </summary>
    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<TupleItems>(deep);
    }
}
