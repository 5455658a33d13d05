/// <summary>
/// The cellWatches element (CellWatches of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class CellWatchesContainer : CompositeSchemaElement
{
    /// <summary>
    /// Both arrays are empty, so this element declares no attributes of its own.
    /// </summary>
    private static readonly string[] attributeNames = {  };
    private static readonly byte[] attributeNamespaces = {  };

    /// <summary>
    /// Takes no arguments; the other constructors hand their children or outer XML straight to the
    /// base.
    /// </summary>
    public CellWatchesContainer()
    {
    }

    public CellWatchesContainer(params XmlNode[] children)
        : base(children)
    {
    }

    public CellWatchesContainer(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public CellWatchesContainer(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "cellWatches"; }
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
    /// Only the local name "cellWatch" in namespace 22 becomes a CellWatchItem here. The same name
    /// in another namespace, and every other name, is resolved by the base class.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 22)
        {
            switch (localName)
            {
                case "cellWatch": return new CellWatchItem();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    /// <summary>
    /// Copies through CloneElement with this class as the type argument, passing deep on unchanged.
    /// </summary>
    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<CellWatchesContainer>(deep);
    }
}
