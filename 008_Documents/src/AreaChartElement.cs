/// <summary>
/// The areaChart element (AreaChart, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class AreaChartElement : CompositeSchemaElement
{
    /// <summary>
    /// Parallel arrays of child tags, all in namespace id 11. This is the same list as area3DChart
    /// minus "gapDepth", so a gapDepth child has no typed node here.
    /// </summary>
    private static readonly string[] childNames = { "grouping", "varyColors", "ser", "dLbls", "dropLines", "axId", "extLst" };
    private static readonly byte[] childNamespaces = { 11, 11, 11, 11, 11, 11, 11 };

    public AreaChartElement()
    {
    }

    public AreaChartElement(params XmlNode[] children)
        : base(children)
    {
    }

    public AreaChartElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public AreaChartElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "areaChart"; }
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
        // Typed children are created only for namespace 11 tags. "extLst" appears in childNames
        // but not in the switch, so it is resolved by the base class like any other unlisted tag.
        if (namespaceId == 11)
        {
            switch (localName)
            {
                case "grouping": return new GroupingNode();
                case "varyColors": return new VaryColorsElement();
                // Each "ser" occurrence gets its own fresh SeriesNodeParent.
                case "ser": return new SeriesNodeParent();
                case "dLbls": return new DataLabelsElement2();
                case "dropLines": return new DropLinesNode();
                case "axId": return new AxisIdElement();
            }
        }
        // Other namespaces, and names with no case above, go to the base implementation.
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        // Cloning through the generic helper keeps the concrete AreaChartElement type. deep
        // controls whether children are copied.
        return this.CloneElement<AreaChartElement>(deep);
    }
}
