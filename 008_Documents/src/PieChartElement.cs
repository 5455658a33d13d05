/// <summary>
/// The pieChart element (PieChart, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class PieChartElement : CompositeSchemaElement
{
    /// <summary>
    /// The children are those of pie3DChart, with "firstSliceAng" between "dLbls" and "extLst", so
    /// "extLst" moves to slot 4.
    /// </summary>
    private static readonly string[] childNames = { "varyColors", "ser", "dLbls", "firstSliceAng", "extLst" };
    private static readonly byte[] childNamespaces = { 11, 11, 11, 11, 11 };

    public PieChartElement()
    {
    }

    public PieChartElement(params XmlNode[] children)
        : base(children)
    {
    }

    public PieChartElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public PieChartElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "pieChart"; }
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
    /// "firstSliceAng" becomes a FirstSliceAngleElement, and "extLst" falls to the base. Series and
    /// labels use the same PieSeriesElement and DataLabelsElement2 types as Pie3DChartElement.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 11)
        {
            switch (localName)
            {
                case "varyColors": return new VaryColorsElement();
                case "ser": return new PieSeriesElement();
                case "dLbls": return new DataLabelsElement2();
                case "firstSliceAng": return new FirstSliceAngleElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        // The type argument keeps the clone a PieChartElement.
        return this.CloneElement<PieChartElement>(deep);
    }
}
