/// <summary>
/// The dPt element (DataPoint, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class DataPointElement : CompositeSchemaElement
{
    /// <summary>
    /// Eight children in schema order, each paired with namespace id 11 through childNamespaces.
    /// </summary>
    private static readonly string[] childNames = { "idx", "invertIfNegative", "marker", "bubble3D", "explosion", "spPr", "pictureOptions", "extLst" };
    private static readonly byte[] childNamespaces = { 11, 11, 11, 11, 11, 11, 11, 11 };

    public DataPointElement()
    {
    }

    public DataPointElement(params XmlNode[] children)
        : base(children)
    {
    }

    public DataPointElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public DataPointElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "dPt"; }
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
    /// Each of the seven named children gets its own type. idx uses SeriesIndexElement and marker
    /// uses MarkerElement2, as in DataLabelsElement. extLst, unknown names and namespace ids other
    /// than 11 go to the base method.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 11)
        {
            switch (localName)
            {
                case "idx": return new SeriesIndexElement();
                case "invertIfNegative": return new InvertIfNegativeElement();
                case "marker": return new MarkerElement2();
                case "bubble3D": return new Bubble3DElement();
                case "explosion": return new ExplosionElement();
                case "spPr": return new ShapePropertiesElement();
                case "pictureOptions": return new PictureOptionsElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        // The copy keeps the DataPointElement type; deep is passed on unchanged.
        return this.CloneElement<DataPointElement>(deep);
    }
}
