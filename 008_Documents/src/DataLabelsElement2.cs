/// <summary>
/// The dLbls element (DataLabels, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class DataLabelsElement2 : CompositeSchemaElement
{
    /// <summary>
    /// Sixteen children in schema order, starting with dLbl and ending with extLst. showLeaderLines
    /// and leaderLines appear here but not in DataLabelElement.
    /// </summary>
    private static readonly string[] childNames = { "dLbl", "delete", "numFmt", "spPr", "txPr", "dLblPos", "showLegendKey", "showVal", "showCatName", "showSerName", "showPercent", "showBubbleSize", "separator", "showLeaderLines", "leaderLines", "extLst" };
    /// <summary>
    /// Every entry is namespace id 11, paired index by index with childNames.
    /// </summary>
    private static readonly byte[] childNamespaces = { 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11 };

    public DataLabelsElement2()
    {
    }

    public DataLabelsElement2(params XmlNode[] children)
        : base(children)
    {
    }

    public DataLabelsElement2(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public DataLabelsElement2(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "dLbls"; }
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
    /// Most mappings are the same as in DataLabelElement. dLbl children are built as
    /// DataLabelElement, so each nested label resolves its own children through that class. This
    /// element adds showLeaderLines as BooleanValueNodeF and leaderLines as ChartLinesElement.
    /// extLst and names under other ids go to the base method.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 11)
        {
            switch (localName)
            {
                case "dLbl": return new DataLabelElement();
                case "delete": return new DeleteElement();
                case "numFmt": return new NumberFormatElement();
                case "spPr": return new ShapePropertiesElement();
                case "txPr": return new TextBodyElement2();
                case "dLblPos": return new DataLabelPositionElement();
                case "showLegendKey": return new BooleanValueNodeG();
                case "showVal": return new BooleanValueNodeM();
                case "showCatName": return new BooleanValueNodeB();
                case "showSerName": return new BooleanValueNodeL();
                case "showPercent": return new BooleanValueNodeK();
                case "showBubbleSize": return new BooleanValueNodeA();
                case "separator": return new SeparatorElement();
                case "showLeaderLines": return new BooleanValueNodeF();
                case "leaderLines": return new ChartLinesElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        // The copy keeps the DataLabelsElement2 type; deep is passed on unchanged.
        return this.CloneElement<DataLabelsElement2>(deep);
    }
}
