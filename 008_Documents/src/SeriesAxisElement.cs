/// <summary>
/// The serAx element (SeriesAxis, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class SeriesAxisElement : CompositeSchemaElement
{
    private static readonly string[] childNames = { "axId", "scaling", "delete", "axPos", "majorGridlines", "minorGridlines", "title", "numFmt", "majorTickMark", "minorTickMark", "tickLblPos", "spPr", "txPr", "crossAx", "crosses", "crossesAt", "tickLblSkip", "tickMarkSkip", "extLst" };
    private static readonly byte[] childNamespaces = { 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11 };

    public SeriesAxisElement()
    {
    }

    public SeriesAxisElement(params XmlNode[] children)
        : base(children)
    {
    }

    public SeriesAxisElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public SeriesAxisElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "serAx"; }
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
                case "axId": return new AxisIdElement();
                case "scaling": return new ScalingElement();
                case "delete": return new DeleteElement();
                case "axPos": return new AxisPositionElement();
                case "majorGridlines": return new MajorGridlinesElement();
                case "minorGridlines": return new MinorGridlinesElement();
                case "title": return new TitleElement();
                case "numFmt": return new NumberFormatElement();
                case "majorTickMark": return new MajorTickMarkElement();
                case "minorTickMark": return new MinorTickMarkElement();
                case "tickLblPos": return new TickLabelPositionElement();
                case "spPr": return new ShapePropertiesElement();
                case "txPr": return new TextBodyElement2();
                case "crossAx": return new CrossingAxisElement();
                case "crosses": return new CrossesElement();
                case "crossesAt": return new CrossesAtElement();
                case "tickLblSkip": return new TickLabelSkipElement();
                case "tickMarkSkip": return new TickMarkSkipElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<SeriesAxisElement>(deep);
    }
}
