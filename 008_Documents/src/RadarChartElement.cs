/// <summary>
/// The radarChart element (RadarChart, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class RadarChartElement : CompositeSchemaElement
{
    private static readonly string[] childNames = { "radarStyle", "varyColors", "ser", "dLbls", "axId", "extLst" };
    private static readonly byte[] childNamespaces = { 11, 11, 11, 11, 11, 11 };

    public RadarChartElement()
    {
    }

    public RadarChartElement(params XmlNode[] children)
        : base(children)
    {
    }

    public RadarChartElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public RadarChartElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "radarChart"; }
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
                case "radarStyle": return new RadarStyleElement();
                case "varyColors": return new VaryColorsElement();
                case "ser": return new RadarSeriesElement();
                case "dLbls": return new DataLabelsElement2();
                case "axId": return new AxisIdElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<RadarChartElement>(deep);
    }
}
