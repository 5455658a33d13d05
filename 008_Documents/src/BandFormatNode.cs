/// <summary>
/// The bandFmt element (BandFormat, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class BandFormatNode : CompositeSchemaElement
{
    /// <summary>
    /// Two children, idx then spPr, both in namespace 11. Their positions in this array and in
    /// childNamespaces must line up.
    /// </summary>
    private static readonly string[] childNames = { "idx", "spPr" };
    private static readonly byte[] childNamespaces = { 11, 11 };

    /// <summary>
    /// The node starts empty, from an array or a sequence of child nodes, or from outer XML text
    /// handled by the base class.
    /// </summary>
    public BandFormatNode()
    {
    }

    public BandFormatNode(params XmlNode[] children)
        : base(children)
    {
    }

    public BandFormatNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public BandFormatNode(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "bandFmt"; }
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
    /// In namespace 11, idx yields a SeriesIndexElement and spPr a ShapePropertiesElement. Other
    /// names and namespaces are resolved by the base class.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 11)
        {
            switch (localName)
            {
                case "idx": return new SeriesIndexElement();
                case "spPr": return new ShapePropertiesElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        // Forwards deep to CloneElement, with this class as the type argument.
        return this.CloneElement<BandFormatNode>(deep);
    }
}
