/// <summary>
/// The pie3DChart element (Pie3DChart, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class Pie3DChartElement : CompositeSchemaElement
{
    /// <summary>
    /// Four children in namespace 11. Their positions are the slot indexes: varyColors 0, ser 1,
    /// dLbls 2, extLst 3.
    /// </summary>
    private static readonly string[] childNames = { "varyColors", "ser", "dLbls", "extLst" };
    private static readonly byte[] childNamespaces = { 11, 11, 11, 11 };

    public Pie3DChartElement()
    {
    }

    public Pie3DChartElement(params XmlNode[] children)
        : base(children)
    {
    }

    public Pie3DChartElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public Pie3DChartElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "pie3DChart"; }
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
    /// "extLst" is listed in childNames but not matched here, so like any other name it goes to the
    /// base.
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
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<Pie3DChartElement>(deep);
    }

    /// <summary>Sets the dLbls child.</summary>
    public void a(DataLabelsElement2 value)
    {
        // Slot 2 is "dLbls".
        this.SetElement(2, value);
    }

    /// <summary>Sets the ser child.</summary>
    public void a(PieSeriesElement value)
    {
        // Unlike the other setters, this does not write slot 1 through SetElement. It calls
        // AppendChild, so each call adds the value and no earlier series is replaced.
        this.AppendChild(value);
    }

    /// <summary>Sets the varyColors child.</summary>
    public void a(VaryColorsElement value)
    {
        // Slot 0 is "varyColors".
        this.SetElement(0, value);
    }
}
