/// <summary>
/// The scatterChart element (ScatterChart, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class ScatterChartElement : CompositeSchemaElement
{
    private static readonly string[] childNames = { "scatterStyle", "varyColors", "ser", "dLbls", "axId", "extLst" };
    private static readonly byte[] childNamespaces = { 11, 11, 11, 11, 11, 11 };

    public ScatterChartElement()
    {
    }

    public ScatterChartElement(params XmlNode[] children)
        : base(children)
    {
    }

    public ScatterChartElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ScatterChartElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "scatterChart"; }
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
                case "scatterStyle": return new ScatterStyleElement();
                case "varyColors": return new VaryColorsElement();
                case "ser": return new ScatterSeriesNode();
                case "dLbls": return new DataLabelsElement2();
                case "axId": return new AxisIdElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ScatterChartElement>(deep);
    }
}
