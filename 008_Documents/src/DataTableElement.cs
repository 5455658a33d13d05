/// <summary>
/// The dTable element (DataTable, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class DataTableElement : CompositeSchemaElement
{
    private static readonly string[] childNames = { "showHorzBorder", "showVertBorder", "showOutline", "showKeys", "spPr", "txPr", "extLst" };
    private static readonly byte[] childNamespaces = { 11, 11, 11, 11, 11, 11, 11 };

    public DataTableElement()
    {
    }

    public DataTableElement(params XmlNode[] children)
        : base(children)
    {
    }

    public DataTableElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public DataTableElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "dTable"; }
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

    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 11)
        {
            switch (localName)
            {
                case "showHorzBorder": return new BooleanValueNodeD();
                case "showVertBorder": return new BooleanValueNodeN();
                case "showOutline": return new BooleanValueNodeJ();
                case "showKeys": return new BooleanValueNodeE();
                case "spPr": return new ShapePropertiesElement();
                case "txPr": return new TextBodyElement2();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<DataTableElement>(deep);
    }
}
