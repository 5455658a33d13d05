/// <summary>
/// The chartsheet element, root of a chartsheet part: the sheet's children in schema order. It
/// knows the part it was loaded into or set on.
/// </summary>
internal class ParentElement2 : CompositeSchemaElement
{
    private static readonly string[] childNames = { "sheetPr", "sheetViews", "sheetProtection", "customSheetViews", "pageMargins", "pageSetup", "headerFooter", "drawing", "legacyDrawing", "legacyDrawingHF", "drawingHF", "picture", "webPublishItems", "extLst" };

    public ParentElement2()
    {
    }

    public ParentElement2(params XmlNode[] children)
        : base(children)
    {
    }

    public override string ElementName
    {
        get { return "chartsheet"; }
    }

    internal override byte NamespaceId
    {
        get { return 22; }
    }

    internal override string[] ChildNames
    {
        get { return childNames; }
    }

    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 22)
        {
            switch (localName)
            {
                case "customSheetViews": return new CustomChartsheetViewsNode();
                case "drawing": return new Drawing2();
                case "headerFooter": return new HeaderFooterElement();
                case "pageMargins": return new PageMarginsElement2();
                case "pageSetup": return new PageSetupNode2();
                case "picture": return new BackgroundPictureElement();
                case "sheetPr": return new ChartsheetPropertiesNode();
                case "sheetProtection": return new ChartsheetProtectionNode();
                case "sheetViews": return new ChartsheetViewsNode();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ParentElement2>(deep);
    }

    /// <summary>The child elements in order.</summary>
    public new System.Collections.Generic.IEnumerable<XmlNode> ChildElements()
    {
        return this.ChildNodeArray();
    }

    /// <summary>The chartsheet part that holds this element.</summary>
    public new ChartsheetPart OwnerPart()
    {
        return base.OwnerPart as ChartsheetPart;
    }
}
