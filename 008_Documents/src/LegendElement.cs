/// <summary>
/// The legend element (Legend, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class LegendElement : CompositeSchemaElement
{
    /// <summary>
    /// Schema order of the children. The setters below pass these positions to SetElement:
    /// legendPos 0, layout 2, overlay 3, spPr 4, txPr 5. legendEntry (1) is repeatable and is
    /// appended instead.
    /// </summary>
    private static readonly string[] childNames = { "legendPos", "legendEntry", "layout", "overlay", "spPr", "txPr", "extLst" };
    /// <summary>
    /// One namespace id per childNames entry. Every child is in namespace 11, the same namespace as
    /// the legend element itself.
    /// </summary>
    private static readonly byte[] childNamespaces = { 11, 11, 11, 11, 11, 11, 11 };

    public LegendElement()
    {
    }

    public LegendElement(params XmlNode[] children)
        : base(children)
    {
    }

    public LegendElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public LegendElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "legend"; }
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
    /// Builds the typed node for a known child name in namespace 11. extLst appears in childNames
    /// but has no case here, so it, like any unknown name or other namespace, is built by the base
    /// class.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 11)
        {
            switch (localName)
            {
                case "legendPos": return new LegendPositionNode();
                case "legendEntry": return new LegendEntryNode();
                case "layout": return new LayoutElement();
                case "overlay": return new BoolValueElement3();
                case "spPr": return new ShapePropertiesElement();
                case "txPr": return new TextBodyElement2();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<LegendElement>(deep);
    }

    /// <summary>Sets the overlay child.</summary>
    public void a(BoolValueElement3 value)
    {
        this.SetElement(3, value);
    }

    /// <summary>Sets the layout child.</summary>
    public void a(LayoutElement value)
    {
        this.SetElement(2, value);
    }

    /// <summary>Sets the legendEntry child.</summary>
    public void a(LegendEntryNode value)
    {
        // AppendChild adds a further legendEntry on each call rather than replacing one, so
        // several entries can coexist.
        this.AppendChild(value);
    }

    /// <summary>Sets the legendPos child.</summary>
    public void a(LegendPositionNode value)
    {
        this.SetElement(0, value);
    }

    /// <summary>Sets the spPr child.</summary>
    public void a(ShapePropertiesElement value)
    {
        this.SetElement(4, value);
    }

    /// <summary>Sets the txPr child.</summary>
    public void a(TextBodyElement2 value)
    {
        this.SetElement(5, value);
    }
}
