/// <summary>
/// The ser element (SurfaceChartSeries, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class SurfaceSeriesElement : CompositeSchemaElement
{
    private static readonly string[] childNames = { "idx", "order", "tx", "spPr", "pictureOptions", "cat", "val", "bubble3D", "extLst" };
    private static readonly byte[] childNamespaces = { 11, 11, 11, 11, 11, 11, 11, 11, 11 };

    public SurfaceSeriesElement()
    {
    }

    public SurfaceSeriesElement(params XmlNode[] children)
        : base(children)
    {
    }

    public SurfaceSeriesElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public SurfaceSeriesElement(string outerXml)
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
                case "cat": return new CategoryAxisDataElement();
                case "val": return new ValuesElement();
                case "bubble3D": return new Bubble3DElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<SurfaceSeriesElement>(deep);
    }
}
