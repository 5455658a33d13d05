/// <summary>
/// The ser element (RadarChartSeries, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class RadarSeriesElement : CompositeSchemaElement
{
    private static readonly string[] childNames = { "idx", "order", "tx", "spPr", "pictureOptions", "marker", "dPt", "dLbls", "cat", "val", "extLst" };
    private static readonly byte[] childNamespaces = { 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11 };

    public RadarSeriesElement()
    {
    }

    public RadarSeriesElement(params XmlNode[] children)
        : base(children)
    {
    }

    public RadarSeriesElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public RadarSeriesElement(string outerXml)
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
                case "pictureOptions": return new PictureOptionsElement();
                case "marker": return new MarkerElement2();
                case "dPt": return new DataPointElement();
                case "dLbls": return new DataLabelsElement2();
                case "cat": return new CategoryAxisDataElement();
                case "val": return new ValuesElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<RadarSeriesElement>(deep);
    }
}
