/// <summary>
/// The barChart element (BarChart, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class BarChartElement : CompositeSchemaElement
{
    /// <summary>
    /// Ten children in schema order; overlap and serLines take the places gapDepth and shape have
    /// in the 3D chart. Each needs a namespace entry of 11 at the same position.
    /// </summary>
    private static readonly string[] childNames = { "barDir", "grouping", "varyColors", "ser", "dLbls", "gapWidth", "overlap", "serLines", "axId", "extLst" };
    private static readonly byte[] childNamespaces = { 11, 11, 11, 11, 11, 11, 11, 11, 11, 11 };

    /// <summary>
    /// The node starts empty, from child nodes given as an array or a sequence, or from outer XML
    /// text.
    /// </summary>
    public BarChartElement()
    {
    }

    public BarChartElement(params XmlNode[] children)
        : base(children)
    {
    }

    public BarChartElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public BarChartElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "barChart"; }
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
    /// Maps each known name in namespace 11 to a fresh node; for example, "overlap" gives an
    /// OverlapElement. extLst has no case here, so it is resolved by the base class along with
    /// other namespaces and unknown names.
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
                case "gapWidth": return new GapWidthElement();
                case "overlap": return new OverlapElement();
                case "serLines": return new SeriesLinesElement();
                case "axId": return new AxisIdElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        // Forwards deep to CloneElement, with this class as the type argument.
        return this.CloneElement<BarChartElement>(deep);
    }
}
