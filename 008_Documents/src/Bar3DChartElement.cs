/// <summary>
/// The bar3DChart element (Bar3DChart, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class Bar3DChartElement : CompositeSchemaElement
{
    /// <summary>
    /// Ten children in schema order. childNamespaces has ten matching entries of 11, so any added
    /// name needs a matching entry there.
    /// </summary>
    private static readonly string[] childNames = { "barDir", "grouping", "varyColors", "ser", "dLbls", "gapWidth", "gapDepth", "shape", "axId", "extLst" };
    private static readonly byte[] childNamespaces = { 11, 11, 11, 11, 11, 11, 11, 11, 11, 11 };

    /// <summary>
    /// The node starts empty, from an array or a sequence of child nodes, or from outer XML parsed
    /// by the base class.
    /// </summary>
    public Bar3DChartElement()
    {
    }

    public Bar3DChartElement(params XmlNode[] children)
        : base(children)
    {
    }

    public Bar3DChartElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public Bar3DChartElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "bar3DChart"; }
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
    /// Only namespace 11 is looked up. Nine names have cases, while extLst has none here and is
    /// resolved by the base class like any unknown name. The ser and axId cases produce
    /// BarSeriesElement and AxisIdElement, the same types BarChartElement uses.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 11)
        {
            switch (localName)
            {
                case "barDir": return new BarDirectionElement();
                case "grouping": return new BarGroupingElement();
                case "varyColors": return new VaryColorsElement();
                case "ser": return new BarSeriesElement();
                case "dLbls": return new DataLabelsElement2();
                case "gapDepth": return new GapDepthNode();
                case "shape": return new ShapeElement2();
                case "axId": return new AxisIdElement();
                case "gapWidth": return new GapWidthElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        // Forwards deep to CloneElement, with this class as the type argument.
        return this.CloneElement<Bar3DChartElement>(deep);
    }
}
