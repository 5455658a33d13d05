/// <summary>
/// The oleItems element (OleItems of SpreadsheetML, namespace 22): the oleItem children of an
/// OLE link.
/// </summary>
internal class ElementContainer : CompositeSchemaElement
{
    /// <summary>
    /// The only child name in the tables, oleItem, in namespace 22 like the element itself.
    /// </summary>
    private static readonly string[] childNames = { "oleItem" };
    private static readonly byte[] childNamespaces = { 22 };

    public ElementContainer()
    {
    }

    public ElementContainer(params XmlNode[] children)
        : base(children)
    {
    }

    public ElementContainer(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ElementContainer(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "oleItems"; }
    }

    internal override byte NamespaceId
    {
        // Namespace 22 both tags this element and is the namespace CreateNamespacedChild requires
        // of its child.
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
        // An oleItem in namespace 22 becomes an OleItemElement; an oleItem in any other namespace,
        // or any other name, goes to the base factory.
        if (namespaceId == 22)
        {
            switch (localName)
            {
                case "oleItem": return new OleItemElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    /// <summary>
    /// Because CloneNode(bool) is declared here, ElementSchema.FindMethod finds it on this class.
    /// </summary>
    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ElementContainer>(deep);
    }
}
