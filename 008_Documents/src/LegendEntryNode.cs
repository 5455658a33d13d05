/// <summary>
/// The legendEntry element (LegendEntry, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class LegendEntryNode : CompositeSchemaElement
{
    /// <summary>
    /// Positions here are the slots used by the setters: idx 0, delete 1, txPr 2. extLst is listed
    /// for ordering only and has no setter.
    /// </summary>
    private static readonly string[] childNames = { "idx", "delete", "txPr", "extLst" };
    private static readonly byte[] childNamespaces = { 11, 11, 11, 11 };

    public LegendEntryNode()
    {
    }

    public LegendEntryNode(params XmlNode[] children)
        : base(children)
    {
    }

    public LegendEntryNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public LegendEntryNode(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "legendEntry"; }
    }

    internal override byte NamespaceId
    {
        get { return 11; }
    }

    internal override string[] ChildNames
    {
        get { return childNames; }
    }

    internal override byte[] ChildKinds
    {
        get { return childNamespaces; }
    }

    /// <summary>
    /// Only idx, delete and txPr in namespace 11 get typed nodes. extLst and every name from
    /// another namespace fall to the base class.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 11)
        {
            switch (localName)
            {
                case "idx": return new SeriesIndexElement();
                case "delete": return new DeleteElement();
                case "txPr": return new TextBodyElement2();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<LegendEntryNode>(deep);
    }

    /// <summary>Sets the delete child.</summary>
    public void a(DeleteElement value)
    {
        // Stores the delete child at slot 1, between idx and txPr, matching its position in
        // childNames.
        this.SetElement(1, value);
    }

    /// <summary>Sets the idx child.</summary>
    public void a(SeriesIndexElement value)
    {
        this.SetElement(0, value);
    }

    /// <summary>Sets the txPr child.</summary>
    public void a(TextBodyElement2 value)
    {
        this.SetElement(2, value);
    }
}
