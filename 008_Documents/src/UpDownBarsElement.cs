/// <summary>
/// The upDownBars element (UpDownBars, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class UpDownBarsElement : CompositeSchemaElement
{
    /// <summary>
    /// Four children in schema order, paired by index with namespace ids that are all 11.
    /// </summary>
    private static readonly string[] childNames = { "gapWidth", "upBars", "downBars", "extLst" };
    private static readonly byte[] childNamespaces = { 11, 11, 11, 11 };

    public UpDownBarsElement()
    {
    }

    public UpDownBarsElement(params XmlNode[] children)
        : base(children)
    {
    }

    public UpDownBarsElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public UpDownBarsElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "upDownBars"; }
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
    /// gapWidth, upBars and downBars get typed nodes, with upBars built as an UpDownBarNode and
    /// downBars as a DownBarNode, which are two different classes. extLst and names from other
    /// namespaces go to the base class.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 11)
        {
            switch (localName)
            {
                case "gapWidth": return new GapWidthElement();
                case "upBars": return new UpDownBarNode();
                case "downBars": return new DownBarNode();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    /// <summary>
    /// Passes deep through; the generic helper gives the copy the UpDownBarsElement type.
    /// </summary>
    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<UpDownBarsElement>(deep);
    }
}
