/// <summary>
/// The line3DChart element (Line3DChart, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class Line3DChartElement : CompositeSchemaElement
{
    /// <summary>
    /// Schema order of the children. The setters pass these indexes to SetElement: grouping 0,
    /// varyColors 1, dLbls 3, dropLines 4, gapDepth 5. ser (2) and axId (6) are repeatable and go
    /// through AppendChild instead.
    /// </summary>
    private static readonly string[] childNames = { "grouping", "varyColors", "ser", "dLbls", "dropLines", "gapDepth", "axId", "extLst" };
    /// <summary>
    /// All eight children are in namespace 11, the element's own namespace, so
    /// CreateNamespacedChild only has cases under that id.
    /// </summary>
    private static readonly byte[] childNamespaces = { 11, 11, 11, 11, 11, 11, 11, 11 };

    public Line3DChartElement()
    {
    }

    public Line3DChartElement(params XmlNode[] children)
        : base(children)
    {
    }

    public Line3DChartElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public Line3DChartElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "line3DChart"; }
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
    /// Maps each listed child except extLst to its typed node. ser becomes a
    /// LineChartSeriesElement, the same series type lineChart uses. Unknown names, other namespaces
    /// and extLst are built by the base class.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 11)
        {
            switch (localName)
            {
                case "grouping": return new GroupingNode();
                case "varyColors": return new VaryColorsElement();
                case "ser": return new LineChartSeriesElement();
                case "dLbls": return new DataLabelsElement2();
                case "dropLines": return new DropLinesNode();
                case "gapDepth": return new GapDepthNode();
                case "axId": return new AxisIdElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<Line3DChartElement>(deep);
    }

    /// <summary>Sets the axId child.</summary>
    public void a(AxisIdElement value)
    {
        // AppendChild adds another axId after the existing children rather than replacing one, so
        // two calls leave two axId children.
        this.AppendChild(value);
    }

    /// <summary>Sets the dLbls child.</summary>
    public void a(DataLabelsElement2 value)
    {
        this.SetElement(3, value);
    }

    /// <summary>Sets the dropLines child.</summary>
    public void a(DropLinesNode value)
    {
        this.SetElement(4, value);
    }

    /// <summary>Sets the gapDepth child.</summary>
    public void a(GapDepthNode value)
    {
        this.SetElement(5, value);
    }

    /// <summary>Sets the grouping child.</summary>
    public void a(GroupingNode value)
    {
        this.SetElement(0, value);
    }

    /// <summary>Sets the ser child.</summary>
    public void a(LineChartSeriesElement value)
    {
        // Series accumulate the same way: each call appends one more ser node.
        this.AppendChild(value);
    }

    /// <summary>Sets the varyColors child.</summary>
    public void a(VaryColorsElement value)
    {
        this.SetElement(1, value);
    }
}
