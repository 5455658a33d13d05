/// <summary>
/// The surfaceChart element (SurfaceChart, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class SurfaceChartElement : CompositeSchemaElement
{
    private static readonly string[] childNames = { "wireframe", "ser", "bandFmts", "axId", "extLst" };
    private static readonly byte[] childNamespaces = { 11, 11, 11, 11, 11 };

    public SurfaceChartElement()
    {
    }

    public SurfaceChartElement(params XmlNode[] children)
        : base(children)
    {
    }

    public SurfaceChartElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public SurfaceChartElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "surfaceChart"; }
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
                case "ser": return new SurfaceSeriesElement();
                case "bandFmts": return new BandFormatsElement();
                case "axId": return new AxisIdElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<SurfaceChartElement>(deep);
    }
}
