/// <summary>
/// The surface3DChart element (Surface3DChart, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class Surface3DChartElement : CompositeSchemaElement
{
    private static readonly string[] childNames = { "wireframe", "varyColors", "ser", "bandFmts", "axId", "extLst" };
    private static readonly byte[] childNamespaces = { 11, 11, 11, 11, 11, 11 };

    public Surface3DChartElement()
    {
    }

    public Surface3DChartElement(params XmlNode[] children)
        : base(children)
    {
    }

    public Surface3DChartElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public Surface3DChartElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "surface3DChart"; }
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
                case "wireframe": return new BoolValueHolder();
                case "varyColors": return new VaryColorsElement();
                case "ser": return new SurfaceSeriesElement();
                case "bandFmts": return new BandFormatsElement();
                case "axId": return new AxisIdElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<Surface3DChartElement>(deep);
    }
}
