/// <summary>
/// The ser element (BarChartSeries, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class BarSeriesElement : CompositeSchemaElement
{
    /// <summary>
    /// Fourteen children in schema order, each with namespace 11 at the same position in
    /// childNamespaces. Here val is a child element, not an attribute.
    /// </summary>
    private static readonly string[] childNames = { "idx", "order", "tx", "spPr", "invertIfNegative", "pictureOptions", "dPt", "dLbls", "trendline", "errBars", "cat", "val", "shape", "extLst" };
    private static readonly byte[] childNamespaces = { 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11 };

    /// <summary>
    /// The node starts empty, from an array or a sequence of child nodes, or from outer XML handled
    /// by the base class.
    /// </summary>
    public BarSeriesElement()
    {
    }

    public BarSeriesElement(params XmlNode[] children)
        : base(children)
    {
    }

    public BarSeriesElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public BarSeriesElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "ser"; }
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
    /// Only namespace 11 is looked up, and every name except extLst has a case; extLst, other names
    /// and other namespaces are resolved by the base class.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 11)
        {
            switch (localName)
            {
                case "idx": return new SeriesIndexElement();
                case "order": return new SeriesOrderElement();
                case "tx": return new SeriesTextElement();
                case "spPr": return new ShapePropertiesElement();
                case "invertIfNegative": return new InvertIfNegativeElement();
                case "pictureOptions": return new PictureOptionsElement();
                // dPt, dLbls, trendline and errBars each map to their own element type; dLbls uses
                // DataLabelsElement2, as the chart elements do.
                case "dPt": return new DataPointElement();
                case "dLbls": return new DataLabelsElement2();
                case "trendline": return new TrendlineElement();
                case "errBars": return new ErrorBarsElement();
                // cat becomes a CategoryAxisDataElement, and val a ValuesElement.
                case "cat": return new CategoryAxisDataElement();
                case "val": return new ValuesElement();
                case "shape": return new ShapeElement2();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        // Forwards deep to CloneElement, with this class as the type argument.
        return this.CloneElement<BarSeriesElement>(deep);
    }
}
