/// <summary>
/// The ser element (BubbleChartSeries, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class BubbleSeriesElement : CompositeSchemaElement
{
    /// <summary>
    /// Fifteen child names in listed order, paired by position with the fifteen ids in
    /// childNamespaces.
    /// </summary>
    private static readonly string[] childNames = { "idx", "order", "tx", "spPr", "pictureOptions", "invertIfNegative", "dPt", "dLbls", "trendline", "errBars", "xVal", "yVal", "bubbleSize", "bubble3D", "extLst" };
    /// <summary>
    /// Every child belongs to namespace 11, the same id as this element's own.
    /// </summary>
    private static readonly byte[] childNamespaces = { 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11 };

    public BubbleSeriesElement()
    {
    }

    public BubbleSeriesElement(params XmlNode[] children)
        : base(children)
    {
    }

    public BubbleSeriesElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public BubbleSeriesElement(string outerXml)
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
        // Child lookup applies only in namespace 11. Elements from other namespaces go straight to
        // the base.
        if (namespaceId == 11)
        {
            switch (localName)
            {
                // idx and order map to separate element classes, even though both sit at the start
                // of the series.
                case "idx": return new SeriesIndexElement();
                case "order": return new SeriesOrderElement();
                case "tx": return new SeriesTextElement();
                case "spPr": return new ShapePropertiesElement();
                case "pictureOptions": return new PictureOptionsElement();
                case "invertIfNegative": return new InvertIfNegativeElement();
                case "dPt": return new DataPointElement();
                // dLbls builds the same DataLabelsElement2 type that BubbleChartElement uses for
                // its own dLbls.
                case "dLbls": return new DataLabelsElement2();
                case "trendline": return new TrendlineElement();
                case "errBars": return new ErrorBarsElement();
                case "xVal": return new XValuesElement();
                case "yVal": return new YValuesElement();
                case "bubbleSize": return new BubbleSizeElement();
                // bubble3D builds the same Bubble3DElement used at chart level, so both levels
                // share one val attribute layout.
                case "bubble3D": return new Bubble3DElement();
            }
        }
        // extLst has no case above, so it reaches the base together with any unknown child.
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<BubbleSeriesElement>(deep);
    }
}
