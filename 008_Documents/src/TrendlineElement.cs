/// <summary>
/// The trendline element (Trendline, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class TrendlineElement : CompositeSchemaElement
{
    /// <summary>
    /// The child element names in schema order; childNamespaces gives each one's namespace id at
    /// the same index, so the two arrays must keep the same length and order whenever an entry is
    /// added or moved.
    /// </summary>
    private static readonly string[] childNames = { "name", "spPr", "trendlineType", "order", "period", "forward", "backward", "intercept", "dispRSqr", "dispEq", "trendlineLbl", "extLst" };
    private static readonly byte[] childNamespaces = { 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11 };

    public TrendlineElement()
    {
    }

    public TrendlineElement(params XmlNode[] children)
        : base(children)
    {
    }

    public TrendlineElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public TrendlineElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "trendline"; }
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
    /// Maps a child's local name in namespace 11 to its typed node, for example order to
    /// ByteElement, period to IntValueElement and intercept to DoubleElement. extLst, although it
    /// is listed in childNames, falls through to the base class, as does every name from another
    /// namespace.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 11)
        {
            switch (localName)
            {
                case "name": return new TrendlineNameNode();
                case "spPr": return new ShapePropertiesElement();
                case "trendlineType": return new TrendlineTypeNode();
                case "order": return new ByteElement();
                case "period": return new IntValueElement();
                case "forward": return new ForwardNode();
                case "backward": return new BackwardNode();
                case "intercept": return new DoubleElement();
                case "dispRSqr": return new DisplayRSquaredNode();
                case "dispEq": return new DisplayEquationNode();
                case "trendlineLbl": return new TrendlineLabelNode();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    /// <summary>
    /// Passes deep through to the generic clone helper so that the copy is again a TrendlineElement
    /// and not a plain node.
    /// </summary>
    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<TrendlineElement>(deep);
    }
}
