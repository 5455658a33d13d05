/// <summary>
/// The layout element (Layout, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class LayoutElement : CompositeSchemaElement
{
    private static readonly string[] childNames = { "manualLayout", "extLst" };
    private static readonly byte[] childNamespaces = { 11, 11 };

    public LayoutElement()
    {
    }

    public LayoutElement(params XmlNode[] children)
        : base(children)
    {
    }

    public LayoutElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public LayoutElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "layout"; }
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
                case "manualLayout": return new ManualLayoutElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<LayoutElement>(deep);
    }

    /// <summary>Sets the manualLayout child.</summary>
    public void a(ManualLayoutElement value)
    {
        this.SetElement(0, value);
    }
}
