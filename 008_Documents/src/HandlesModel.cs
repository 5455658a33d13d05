/// <summary>
/// The handles element (ShapeHandles, namespace 26); its accessors carry the
/// converters' names.
/// </summary>
internal class HandlesModel : CompositeSchemaElement
{
    /// <summary>
    /// The only declared child is h, in namespace 26, the same id the element reports for itself.
    /// </summary>
    private static readonly string[] childNames = { "h" };
    /// <summary>
    /// Kept parallel to childNames, with one entry for one name.
    /// </summary>
    private static readonly byte[] childNamespaces = { 26 };

    public HandlesModel()
    {
    }

    public HandlesModel(params XmlNode[] children)
        : base(children)
    {
    }

    public HandlesModel(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public HandlesModel(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "handles"; }
    }

    internal override byte NamespaceId
    {
        get { return 26; }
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
        // Only namespace 26 is handled here, where an h child becomes a RowWriter.
        if (namespaceId == 26)
        {
            switch (localName)
            {
                case "h": return new RowWriter();
            }
        }
        // Any other child name, or h under a different namespace id, goes to the base.
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        // The deep flag is forwarded unchanged to CloneElement, typed to this class.
        return this.CloneElement<HandlesModel>(deep);
    }
}
