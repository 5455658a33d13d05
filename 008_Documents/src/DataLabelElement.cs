/// <summary>
/// The dLbl element (DataLabel, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class DataLabelElement : CompositeSchemaElement
{
    /// <summary>
    /// Sixteen child names in schema order, from idx to extLst. childNamespaces pairs each one with
    /// an id entry by entry, so the two arrays must keep the same length.
    /// </summary>
    private static readonly string[] childNames = { "idx", "delete", "layout", "tx", "numFmt", "spPr", "txPr", "dLblPos", "showLegendKey", "showVal", "showCatName", "showSerName", "showPercent", "showBubbleSize", "separator", "extLst" };
    /// <summary>
    /// Every child uses namespace id 11, the same id CreateNamespacedChild checks.
    /// </summary>
    private static readonly byte[] childNamespaces = { 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11 };

    public DataLabelElement()
    {
    }

    public DataLabelElement(params XmlNode[] children)
        : base(children)
    {
    }

    public DataLabelElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public DataLabelElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "dLbl"; }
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
    /// Each known name maps to its own node type, and each show* flag gets a distinct
    /// BooleanValueNode class: showVal becomes BooleanValueNodeM and showPercent becomes
    /// BooleanValueNodeK. extLst has no case, so it goes to the base method, as does any name under
    /// another namespace id.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 11)
        {
            switch (localName)
            {
                case "idx": return new SeriesIndexElement();
                case "delete": return new DeleteElement();
                case "layout": return new LayoutElement();
                case "tx": return new ChartTextElement();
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
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        // The copy keeps the DataLabelElement type; deep is passed on unchanged.
        return this.CloneElement<DataLabelElement>(deep);
    }
}
