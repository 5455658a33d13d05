/// <summary>
/// The lineChart element (LineChart, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class LineChartElement : CompositeSchemaElement
{
    /// <summary>
    /// Schema order and SetElement slots: grouping 0, varyColors 1, dLbls 3, dropLines 4,
    /// hiLowLines 5, upDownBars 6, marker 7, smooth 8. ser (2) and axId (9) can repeat, so their
    /// setters append. extLst (10) has neither a setter nor a case in CreateNamespacedChild.
    /// </summary>
    private static readonly string[] childNames = { "grouping", "varyColors", "ser", "dLbls", "dropLines", "hiLowLines", "upDownBars", "marker", "smooth", "axId", "extLst" };
    /// <summary>
    /// Eleven entries, one for each childNames entry. Every child shares namespace 11 with the
    /// element.
    /// </summary>
    private static readonly byte[] childNamespaces = { 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11 };

    public LineChartElement()
    {
    }

    public LineChartElement(params XmlNode[] children)
        : base(children)
    {
    }

    public LineChartElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public LineChartElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "lineChart"; }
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
    /// The cases follow a different order from childNames (hiLowLines comes last), but the switch
    /// matches by name, so the order of the cases has no effect. For example, marker in namespace
    /// 11 yields a BooleanValueNodeH. Names outside the switch, including extLst, fall to the base
    /// class.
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
                case "upDownBars": return new UpDownBarsElement();
                case "marker": return new BooleanValueNodeH();
                case "smooth": return new SmoothElement();
                case "axId": return new AxisIdElement();
                case "hiLowLines": return new HighLowLinesElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<LineChartElement>(deep);
    }

    /// <summary>Sets the axId child.</summary>
    public void a(AxisIdElement value)
    {
        // Each call appends another axId child instead of replacing an existing one.
        this.AppendChild(value);
    }

    /// <summary>Sets the marker child.</summary>
    public void a(BooleanValueNodeH value)
    {
        // marker goes to slot 7, between upDownBars and smooth, as listed in childNames.
        this.SetElement(7, value);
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

    /// <summary>Sets the grouping child.</summary>
    public void a(GroupingNode value)
    {
        this.SetElement(0, value);
    }

    /// <summary>Sets the hiLowLines child.</summary>
    public void a(HighLowLinesElement value)
    {
        this.SetElement(5, value);
    }

    /// <summary>Sets the ser child.</summary>
    public void a(LineChartSeriesElement value)
    {
        // ser is repeatable, so each call appends one more series rather than overwriting the
        // previous one.
        this.AppendChild(value);
    }

    /// <summary>Sets the smooth child.</summary>
    public void a(SmoothElement value)
    {
        this.SetElement(8, value);
    }

    /// <summary>Sets the upDownBars child.</summary>
    public void a(UpDownBarsElement value)
    {
        this.SetElement(6, value);
    }

    /// <summary>Sets the varyColors child.</summary>
    public void a(VaryColorsElement value)
    {
        this.SetElement(1, value);
    }
}
