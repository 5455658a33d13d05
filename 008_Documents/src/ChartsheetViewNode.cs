/// <summary>
/// The sheetView element (ChartSheetView of SpreadsheetML, namespace 22); its attribute
/// accessors carry the converters' names.
/// </summary>
internal class ChartsheetViewNode : CompositeSchemaElement
{
    /// <summary>
    /// Index order is tabSelected 0, zoomScale 1, workbookViewId 2 and zoomToFit 3; the switch and
    /// the properties depend on these positions.
    /// </summary>
    private static readonly string[] attributeNames = { "tabSelected", "zoomScale", "workbookViewId", "zoomToFit" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0 };

    public ChartsheetViewNode()
    {
    }

    public ChartsheetViewNode(params XmlNode[] children)
        : base(children)
    {
    }

    public ChartsheetViewNode(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ChartsheetViewNode(string outerXml)
        : base(outerXml)
    {
    }

    /// <summary>
    /// ChartsheetViewsNode builds this class for each "sheetView" child in namespace 22.
    /// </summary>
    public override string ElementName
    {
        get { return "sheetView"; }
    }

    internal override byte NamespaceId
    {
        get { return 22; }
    }

    internal override string[] AttributeNames
    {
        get { return attributeNames; }
    }

    internal override byte[] AttributeFlags
    {
        get { return attributeNamespaces; }
    }

    /// <summary>
    /// The switch groups by type, not by position: cases 0 and 3 give BoolValue, and cases 1 and 2
    /// give UIntValue. So "zoomToFit" with namespace id 0 reaches i = 3 and gets a BoolValue, even
    /// though the two numeric attributes sit between it and tabSelected. Unmatched pairs go to the
    /// base.
    /// </summary>
    internal override ChildElement CreateAttribute(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: case 3: return new BoolValue();
                    case 1: case 2: return new UIntValue();
                }
            }
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ChartsheetViewNode>(deep);
    }

    /// <summary>The tabSelected attribute.</summary>
    public BoolValue TabSelected
    {
        // Null when slot 0 is empty or does not hold a BoolValue.
        get { return this.Attributes[0] as BoolValue; }
        set { this.Attributes[0] = value; }
    }

    /// <summary>The zoomScale attribute.</summary>
    public UIntValue ZoomScale
    {
        // Reads slot 1, the UIntValue created for zoomScale by case 1.
        get { return this.Attributes[1] as UIntValue; }
        set { this.Attributes[1] = value; }
    }

    /// <summary>The workbookViewId attribute.</summary>
    public UIntValue WorkbookViewId
    {
        get { return this.Attributes[2] as UIntValue; }
        set { this.Attributes[2] = value; }
    }

    /// <summary>The zoomToFit attribute.</summary>
    public BoolValue ZoomToFit
    {
        // zoomToFit is the last slot, index 3, though it is a BoolValue like index 0.
        get { return this.Attributes[3] as BoolValue; }
        set { this.Attributes[3] = value; }
    }
}
