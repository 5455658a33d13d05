/// <summary>
/// The chartSpace element (ChartSpace, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class ChartSpaceElement : CompositeSchemaElement
{
    /// <summary>
    /// "style" appears twice, at index 3 with namespace id 46 and at index 4 with id 11. Only the
    /// parallel childNamespaces entries tell the two apart, so both arrays must stay aligned.
    /// </summary>
    private static readonly string[] childNames = { "date1904", "lang", "roundedCorners", "style", "style", "clrMapOvr", "pivotSource", "protection", "chart", "spPr", "txPr", "externalData", "printSettings", "userShapes", "extLst" };
    private static readonly byte[] childNamespaces = { 11, 11, 11, 46, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11 };

    public ChartSpaceElement()
    {
    }

    public ChartSpaceElement(params XmlNode[] children)
        : base(children)
    {
    }

    public ChartSpaceElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ChartSpaceElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "chartSpace"; }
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
    /// Dispatch checks namespace 11 first, then 46, so the local name "style" resolves in either
    /// namespace, and both branches return a ByteValueElement. "extLst", and any name in another
    /// namespace, goes to the base.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 11)
        {
            switch (localName)
            {
                case "date1904": return new BoolValueElement();
                case "lang": return new IStringSink();
                case "roundedCorners": return new BooleanValueElement();
                case "style": return new ByteValueElement();
                case "clrMapOvr": return new ColorMapOverrideElement();
                case "pivotSource": return new FormatReferenceElement();
                case "protection": return new ProtectionElement2();
                // The chart child is a ChartContainer and userShapes is a ChartBaseNode, and those
                // classes' own tables then govern their children and attributes.
                case "chart": return new ChartContainer();
                case "spPr": return new ShapePropertiesElement();
                case "txPr": return new TextBodyElement2();
                case "externalData": return new ExternalDataElement();
                case "printSettings": return new PrintSettingsElement();
                case "userShapes": return new ChartBaseNode();
            }
        }
        if (namespaceId == 46)
        {
            switch (localName)
            {
                case "style": return new ByteValueElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        // deep is handed to CloneElement, with this class as the type argument.
        return this.CloneElement<ChartSpaceElement>(deep);
    }
}
