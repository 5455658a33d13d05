/// <summary>
/// The cellWatch element (CellWatch of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class CellWatchItem : CompositeSchemaElement
{
    /// <summary>
    /// Parallel to attributeNamespaces: position i here names the attribute whose namespace id is
    /// at position i there, whose converter is case i in CreateAttribute and whose value the
    /// accessors read and write at Attributes[i]. All three must stay in the same order.
    /// </summary>
    private static readonly string[] attributeNames = { "r" };
    private static readonly byte[] attributeNamespaces = { 0 };

    public CellWatchItem()
    {
    }

    public CellWatchItem(params XmlNode[] children)
        : base(children)
    {
    }

    public CellWatchItem(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public CellWatchItem(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "cellWatch"; }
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

    /// <summary>
    /// Scans the parallel arrays for a match on both local name and namespace id. "r" with id 0
    /// hits index 0 and gets a new StringValue; "r" with any other id, or any other name, is handed
    /// to the base.
    /// </summary>
    internal override ChildElement CreateAttribute(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new StringValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<CellWatchItem>(deep);
    }

    /// <summary>Sets r.</summary>
    public void a(StringValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>The r attribute.</summary>
    public StringValue a()
    {
        // The as cast yields null when slot 0 holds nothing or holds something other than a
        // StringValue.
        return this.Attributes[0] as StringValue;
    }
}
