/// <summary>
/// The bubbleChart element (BubbleChart, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class BubbleChartElement : CompositeSchemaElement
{
    /// <summary>
    /// Child names in their listed order, each paired with one entry of childNamespaces.
    /// </summary>
    private static readonly string[] childNames = { "varyColors", "ser", "dLbls", "bubble3D", "bubbleScale", "showNegBubbles", "sizeRepresents", "axId", "extLst" };
    /// <summary>
    /// One id per child name, all 11, so the two arrays must grow together.
    /// </summary>
    private static readonly byte[] childNamespaces = { 11, 11, 11, 11, 11, 11, 11, 11, 11 };

    public BubbleChartElement()
    {
    }

    public BubbleChartElement(params XmlNode[] children)
        : base(children)
    {
    }

    public BubbleChartElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public BubbleChartElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "bubbleChart"; }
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
        // Only namespace 11, matching this element's NamespaceId, is mapped to concrete types.
        if (namespaceId == 11)
        {
            switch (localName)
            {
                // Switch order does not decide the match: bubble3D is fourth in childNames but
                // tested last here, with the same result.
                case "varyColors": return new VaryColorsElement();
                case "ser": return new BubbleSeriesElement();
                case "dLbls": return new DataLabelsElement2();
                case "bubbleScale": return new BubbleScaleElement();
                // showNegBubbles is built as a BooleanValueNodeI rather than a class of its own
                // name.
                case "showNegBubbles": return new BooleanValueNodeI();
                case "sizeRepresents": return new SizeRepresentsElement();
                case "axId": return new AxisIdElement();
                case "bubble3D": return new Bubble3DElement();
            }
        }
        // extLst is listed in childNames but has no case above, so it goes to the base along with
        // any unknown name or namespace.
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<BubbleChartElement>(deep);
    }
}
