/// <summary>
/// The pivotFmt element (PivotFormat, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class DataLabelsElement : CompositeSchemaElement
{
    /// <summary>
    /// Five children in schema order, each paired with namespace id 11 through childNamespaces.
    /// </summary>
    private static readonly string[] childNames = { "idx", "spPr", "marker", "dLbl", "extLst" };
    private static readonly byte[] childNamespaces = { 11, 11, 11, 11, 11 };

    public DataLabelsElement()
    {
    }

    public DataLabelsElement(params XmlNode[] children)
        : base(children)
    {
    }

    public DataLabelsElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public DataLabelsElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        // This class reads and writes the element name pivotFmt.
        get { return "pivotFmt"; }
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
    /// idx, spPr, marker and dLbl map to their node types. Here spPr is built as a ShapeElement,
    /// while DataLabelElement and DataPointElement use ShapePropertiesElement. extLst, unknown
    /// names and other namespace ids go to the base method.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 11)
        {
            switch (localName)
            {
                case "idx": return new SeriesIndexElement();
                case "spPr": return new ShapeElement();
                case "marker": return new MarkerElement2();
                case "dLbl": return new DataLabelElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        // The copy keeps the DataLabelsElement type; deep is passed on unchanged.
        return this.CloneElement<DataLabelsElement>(deep);
    }
}
