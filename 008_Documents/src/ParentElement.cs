/// <summary>
/// The stockChart element (StockChart, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class ParentElement : CompositeSchemaElement
{
    private static readonly string[] childNames = { "ser", "dLbls", "dropLines", "hiLowLines", "upDownBars", "axId", "extLst" };
    private static readonly byte[] childNamespaces = { 11, 11, 11, 11, 11, 11, 11 };

    public ParentElement()
    {
    }

    public ParentElement(params XmlNode[] children)
        : base(children)
    {
    }

    public ParentElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ParentElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "stockChart"; }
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
                case "ser": return new LineChartSeriesElement();
                case "dLbls": return new DataLabelsElement2();
                case "dropLines": return new DropLinesNode();
                case "hiLowLines": return new HighLowLinesElement();
                case "upDownBars": return new UpDownBarsElement();
                case "axId": return new AxisIdElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ParentElement>(deep);
    }
}
