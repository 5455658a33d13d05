/// <summary>
/// The ser element (PieChartSeries, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class PieSeriesElement : CompositeSchemaElement
{
    /// <summary>
    /// Eleven children in namespace 11, whose order gives the slot index: idx is 0, order 1, tx 2,
    /// and so on up to extLst at 10.
    /// </summary>
    private static readonly string[] childNames = { "idx", "order", "tx", "spPr", "pictureOptions", "explosion", "dPt", "dLbls", "cat", "val", "extLst" };
    private static readonly byte[] childNamespaces = { 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11 };

    public PieSeriesElement()
    {
    }

    public PieSeriesElement(params XmlNode[] children)
        : base(children)
    {
    }

    public PieSeriesElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public PieSeriesElement(string outerXml)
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

    /// <summary>
    /// Ten of the eleven listed children are mapped. "extLst", like any name in another namespace,
    /// goes to the base.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 11)
        {
            switch (localName)
            {
                case "idx": return new SeriesIndexElement();
                case "order": return new SeriesOrderElement();
                case "tx": return new SeriesTextElement();
                // "spPr" becomes a ShapePropertiesElement, the same type PictureShapeXml uses for
                // its own "spPr".
                case "spPr": return new ShapePropertiesElement();
                // "pictureOptions" becomes a PictureOptionsElement, which in turn maps its
                // "pictureFormat" to PictureFormatElement.
                case "pictureOptions": return new PictureOptionsElement();
                case "explosion": return new ExplosionElement();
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
        return this.CloneElement<PieSeriesElement>(deep);
    }

    /// <summary>Sets the idx child.</summary>
    public void a(SeriesIndexElement value)
    {
        // Slot 0 is "idx"; the two a overloads are chosen by argument type.
        this.SetElement(0, value);
    }

    /// <summary>Sets the order child.</summary>
    public void a(SeriesOrderElement value)
    {
        // Slot 1 is "order".
        this.SetElement(1, value);
    }
}
