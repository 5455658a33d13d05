/// <summary>
/// The area3DChart element (Area3DChart, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class Area3DChartElement : CompositeSchemaElement
{
    /// <summary>
    /// childNames and childNamespaces line up by index, and every child listed is in namespace id
    /// 11. This list differs from areaChart only in adding "gapDepth" between "dropLines" and
    /// "axId".
    /// </summary>
    private static readonly string[] childNames = { "grouping", "varyColors", "ser", "dLbls", "dropLines", "gapDepth", "axId", "extLst" };
    private static readonly byte[] childNamespaces = { 11, 11, 11, 11, 11, 11, 11, 11 };

    public Area3DChartElement()
    {
    }

    public Area3DChartElement(params XmlNode[] children)
        : base(children)
    {
    }

    public Area3DChartElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public Area3DChartElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "area3DChart"; }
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
        // Only namespace 11 tags are built here. "extLst" is in childNames but has no case, so it
        // and any unlisted name fall through to base.CreateNamespacedChild.
        if (namespaceId == 11)
        {
            switch (localName)
            {
                case "grouping": return new GroupingNode();
                case "varyColors": return new VaryColorsElement();
                // A "ser" tag can occur more than once. Each call returns a new SeriesNodeParent,
                // so every series gets its own node.
                case "ser": return new SeriesNodeParent();
                case "dLbls": return new DataLabelsElement2();
                case "dropLines": return new DropLinesNode();
                case "gapDepth": return new GapDepthNode();
                case "axId": return new AxisIdElement();
            }
        }
        // Reached for other namespace ids and for unmatched names; the base class decides what to
        // return.
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        // CloneElement is given the concrete type, so the copy is an Area3DChartElement and not
        // just a base-class node. The deep flag decides whether children are copied too.
        return this.CloneElement<Area3DChartElement>(deep);
    }
}
