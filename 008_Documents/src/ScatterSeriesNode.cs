/// <summary>
/// The ser element (ScatterChartSeries, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class ScatterSeriesNode : CompositeSchemaElement
{
    private static readonly string[] childNames = { "idx", "order", "tx", "spPr", "marker", "dPt", "dLbls", "trendline", "errBars", "xVal", "yVal", "smooth", "extLst" };
    private static readonly byte[] childNamespaces = { 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11 };

    public ScatterSeriesNode()
    {
    }

    public ScatterSeriesNode(params XmlNode[] children)
        : base(children)
    {
    }

    public ScatterSeriesNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ScatterSeriesNode(string outerXml)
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
                case "dPt": return new DataPointElement();
                case "dLbls": return new DataLabelsElement2();
                case "trendline": return new TrendlineElement();
                case "errBars": return new ErrorBarsElement();
                case "xVal": return new XValuesElement();
                case "yVal": return new YValuesElement();
                case "smooth": return new SmoothElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ScatterSeriesNode>(deep);
    }
}
