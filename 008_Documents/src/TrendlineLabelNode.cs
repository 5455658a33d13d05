/// <summary>
/// The trendlineLbl element (TrendlineLabel, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class TrendlineLabelNode : CompositeSchemaElement
{
    /// <summary>
    /// Six child names in schema order, matched index by index with childNamespaces, so both arrays
    /// must change together.
    /// </summary>
    private static readonly string[] childNames = { "layout", "tx", "numFmt", "spPr", "txPr", "extLst" };
    private static readonly byte[] childNamespaces = { 11, 11, 11, 11, 11, 11 };

    public TrendlineLabelNode()
    {
    }

    public TrendlineLabelNode(params XmlNode[] children)
        : base(children)
    {
    }

    public TrendlineLabelNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public TrendlineLabelNode(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "trendlineLbl"; }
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
    /// Creates the typed node for layout, tx, numFmt, spPr and txPr when the namespace id is 11.
    /// extLst and names from any other namespace are left to the base class, which decides what
    /// they become.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 11)
        {
            switch (localName)
            {
                case "layout": return new LayoutElement();
                case "tx": return new ChartTextElement();
                case "numFmt": return new NumberFormatElement();
                case "spPr": return new ShapePropertiesElement();
                case "txPr": return new TextBodyElement2();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    /// <summary>
    /// The copy keeps the TrendlineLabelNode type because the clone helper is given that type
    /// explicitly; deep is passed through unchanged.
    /// </summary>
    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<TrendlineLabelNode>(deep);
    }
}
