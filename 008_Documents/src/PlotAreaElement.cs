/// <summary>
/// The plotArea element (PlotArea, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class PlotAreaElement : CompositeSchemaElement
{
    private static readonly string[] childNames = { "layout", "areaChart", "area3DChart", "lineChart", "line3DChart", "stockChart", "radarChart", "scatterChart", "pieChart", "pie3DChart", "doughnutChart", "barChart", "bar3DChart", "ofPieChart", "surfaceChart", "surface3DChart", "bubbleChart", "valAx", "catAx", "dateAx", "serAx", "dTable", "spPr", "extLst" };
    private static readonly byte[] childNamespaces = { 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11 };

    public PlotAreaElement()
    {
    }

    public PlotAreaElement(params XmlNode[] children)
        : base(children)
    {
    }

    public PlotAreaElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public PlotAreaElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "plotArea"; }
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
                case "layout": return new LayoutElement();
                case "areaChart": return new AreaChartElement();
                case "area3DChart": return new Area3DChartElement();
                case "lineChart": return new LineChartElement();
                case "line3DChart": return new Line3DChartElement();
                case "stockChart": return new ParentElement();
                case "radarChart": return new RadarChartElement();
                case "scatterChart": return new ScatterChartElement();
                case "pieChart": return new PieChartElement();
                case "pie3DChart": return new Pie3DChartElement();
                case "doughnutChart": return new DoughnutChartElement();
                case "barChart": return new BarChartElement();
                case "bar3DChart": return new Bar3DChartElement();
                case "ofPieChart": return new ChartElementContainer();
                case "surfaceChart": return new SurfaceChartElement();
                case "surface3DChart": return new Surface3DChartElement();
                case "bubbleChart": return new BubbleChartElement();
                case "valAx": return new ValueAxisElement();
                case "catAx": return new CategoryAxisContainer();
                case "dateAx": return new DateAxisElement();
                case "serAx": return new SeriesAxisElement();
                case "dTable": return new DataTableElement();
                case "spPr": return new ShapeElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<PlotAreaElement>(deep);
    }
}
