/// <summary>
/// The ofPieChart element (OfPieChart, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class ChartElementContainer : CompositeSchemaElement
{
    /// <summary>
    /// The position of each name here is the index the setters below pass to SetElement; for
    /// example, splitType is 5 and custSplit is 7. Reordering this array or childNamespaces would
    /// make those setters write the wrong slot.
    /// </summary>
    private static readonly string[] childNames = { "ofPieType", "varyColors", "ser", "dLbls", "gapWidth", "splitType", "splitPos", "custSplit", "secondPieSize", "serLines", "extLst" };
    private static readonly byte[] childNamespaces = { 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11 };

    public ChartElementContainer()
    {
    }

    public ChartElementContainer(params XmlNode[] children)
        : base(children)
    {
    }

    public ChartElementContainer(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ChartElementContainer(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "ofPieChart"; }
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
    /// Returns a new empty element for each known name in namespace 11; "extLst" and names in other
    /// namespaces fall to the base. The splitType child is created as a ChartElementWriter, which
    /// carries the enum-typed val attribute.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 11)
        {
            switch (localName)
            {
                case "ofPieType": return new PieTypeElement();
                case "varyColors": return new VaryColorsElement();
                case "ser": return new PieSeriesElement();
                case "dLbls": return new DataLabelsElement2();
                case "gapWidth": return new GapWidthElement();
                case "splitType": return new ChartElementWriter();
                case "splitPos": return new DoubleValueNode();
                case "custSplit": return new CustomSplitElement();
                case "secondPieSize": return new SecondPieSizeElement();
                case "serLines": return new SeriesLinesElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ChartElementContainer>(deep);
    }

    /// <summary>Sets the splitType child.</summary>
    public void a(ChartElementWriter value)
    {
        // All these setters share the name a and are told apart only by parameter type. Index 5 is
        // the position of "splitType" in childNames.
        this.SetElement(5, value);
    }

    /// <summary>Sets the custSplit child.</summary>
    public void a(CustomSplitElement value)
    {
        // Index 7 matches "custSplit" in childNames.
        this.SetElement(7, value);
    }

    /// <summary>Sets the dLbls child.</summary>
    public void a(DataLabelsElement2 value)
    {
        this.SetElement(3, value);
    }

    /// <summary>Sets the splitPos child.</summary>
    public void a(DoubleValueNode value)
    {
        this.SetElement(6, value);
    }

    /// <summary>Sets the gapWidth child.</summary>
    public void a(GapWidthElement value)
    {
        this.SetElement(4, value);
    }

    /// <summary>Sets the ser child.</summary>
    public void a(PieSeriesElement value)
    {
        // ser goes through AppendChild instead of SetElement, so it is not tied to index 2 of
        // childNames, and each call adds another child rather than replacing one.
        this.AppendChild(value);
    }

    /// <summary>Sets the ofPieType child.</summary>
    public void a(PieTypeElement value)
    {
        // Index 0 is "ofPieType", the first name in childNames.
        this.SetElement(0, value);
    }

    /// <summary>Sets the secondPieSize child.</summary>
    public void a(SecondPieSizeElement value)
    {
        this.SetElement(8, value);
    }

    /// <summary>Sets the serLines child.</summary>
    public void a(SeriesLinesElement value)
    {
        // serLines is likewise appended, not placed at index 9, so repeated calls add more
        // children.
        this.AppendChild(value);
    }

    /// <summary>Sets the varyColors child.</summary>
    public void a(VaryColorsElement value)
    {
        this.SetElement(1, value);
    }
}
