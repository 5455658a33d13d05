/// <summary>
/// The ser element (LineChartSeries, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class LineChartSeriesElement : CompositeSchemaElement
{
    private static readonly string[] childNames = { "idx", "order", "tx", "spPr", "marker", "pictureOptions", "dPt", "dLbls", "trendline", "errBars", "cat", "val", "smooth", "extLst" };
    private static readonly byte[] childNamespaces = { 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11 };

    public LineChartSeriesElement()
    {
    }

    public LineChartSeriesElement(params XmlNode[] children)
        : base(children)
    {
    }

    public LineChartSeriesElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public LineChartSeriesElement(string outerXml)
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
                case "marker": return new MarkerElement2();
                case "dLbls": return new DataLabelsElement2();
                case "trendline": return new TrendlineElement();
                case "errBars": return new ErrorBarsElement();
                case "cat": return new CategoryAxisDataElement();
                case "val": return new ValuesElement();
                case "smooth": return new SmoothElement();
                case "pictureOptions": return new PictureOptionsElement();
                case "dPt": return new DataPointElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<LineChartSeriesElement>(deep);
    }

    /// <summary>Sets the idx child.</summary>
    public void a(SeriesIndexElement value)
    {
        this.SetElement(0, value);
    }

    /// <summary>Sets the order child.</summary>
    public void a(SeriesOrderElement value)
    {
        this.SetElement(1, value);
    }
}
