/// <summary>
/// The calcChain element (CalculationChain of SpreadsheetML, namespace 22): its c children.
/// </summary>
internal class SheetPrParent : CompositeSchemaElement
{
    private static readonly string[] childNames = { "c" };
    private static readonly byte[] childNamespaces = { 22 };

    public SheetPrParent()
    {
    }

    public SheetPrParent(params XmlNode[] children)
        : base(children)
    {
    }

    public SheetPrParent(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public SheetPrParent(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "calcChain"; }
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
        if (namespaceId == 22)
        {
            switch (localName)
            {
                case "c": return new SheetPrElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<SheetPrParent>(deep);
    }
}
