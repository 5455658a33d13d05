/// <summary>
/// The numRef element (NumberReference, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class ChildContainer : CompositeSchemaElement
{
    private static readonly string[] childNames = { "f", "numCache", "extLst" };
    private static readonly byte[] childNamespaces = { 11, 11, 11 };

    public ChildContainer()
    {
    }

    public ChildContainer(params XmlNode[] children)
        : base(children)
    {
    }

    public ChildContainer(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ChildContainer(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "numRef"; }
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
                case "f": return new FormulaElement2();
                case "numCache": return new NumberDataElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ChildContainer>(deep);
    }

    /// <summary>Sets the f child.</summary>
    public void a(FormulaElement2 value)
    {
        this.SetElement(0, value);
    }

    /// <summary>Sets the numCache child.</summary>
    public void a(NumberDataElement value)
    {
        this.SetElement(1, value);
    }
}
