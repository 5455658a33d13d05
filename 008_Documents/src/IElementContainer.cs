/// <summary>
/// The worksheet element, root of a worksheet part: the sheet's children in schema order. It knows
/// the part it was loaded into or set on, and its dimension child.
/// </summary>
internal class IElementContainer : CompositeSchemaElement
{
    /// <summary>
    /// The child names are listed in schema order. The position of a name is the index that
    /// GetElement and SetElement take, so sheetPr is 0 and dimension is 1.
    /// </summary>
    private static readonly string[] childNames = { "sheetPr", "dimension", "sheetViews", "sheetFormatPr", "cols", "sheetData", "sheetCalcPr", "sheetProtection", "protectedRanges", "scenarios", "autoFilter", "sortState", "dataConsolidate", "customSheetViews", "mergeCells", "phoneticPr", "conditionalFormatting", "dataValidations", "hyperlinks", "printOptions", "pageMargins", "pageSetup", "headerFooter", "rowBreaks", "colBreaks", "customProperties", "cellWatches", "ignoredErrors", "smartTags", "drawing", "legacyDrawing", "legacyDrawingHF", "drawingHF", "picture", "oleObjects", "controls", "webPublishItems", "tableParts", "extLst" };

    public IElementContainer()
    {
    }

    public IElementContainer(params XmlNode[] children)
        : base(children)
    {
    }

    public override string ElementName
    {
        get { return "worksheet"; }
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
        // The switch covers most names in childNames. smartTags, controls, webPublishItems,
        // tableParts and extLst, along with any name in another namespace, are left to the base
        // factory.
        if (namespaceId == 22)
        {
            switch (localName)
            {
                // The cases run alphabetically rather than in schema order; because each case
                // returns at once, their order has no effect.
                case "autoFilter": return new AutoFilterElement();
                case "cellWatches": return new CellWatchesContainer();
                case "colBreaks": return new ColBreaksElement();
                case "cols": return new ColumnsContainer();
                case "conditionalFormatting": return new ConditionalFormattingElement();
                case "customProperties": return new CustomPropertiesElement();
                case "customSheetViews": return new CustomSheetViewsElement();
                case "dataConsolidate": return new DataConsolidateElement();
                case "dataValidations": return new DataValidationsElement();
                case "dimension": return new DimensionElement();
                case "drawing": return new Drawing2();
                case "drawingHF": return new DrawingHeaderFooter2();
                case "headerFooter": return new HeaderFooterElement();
                // This returns a HyperlinksElement, whose own factory then turns each hyperlink
                // child into a HyperlinkNode.
                case "hyperlinks": return new HyperlinksElement();
                case "ignoredErrors": return new IgnoredErrorsContainer();
                // Both legacy drawing children map to elements that carry a single id attribute in
                // namespace id 19.
                case "legacyDrawing": return new ILegacyDrawingElement();
                case "legacyDrawingHF": return new ILegacyDrawingHeaderFooterElement();
                case "mergeCells": return new MergeCellsElement();
                case "oleObjects": return new OleObjectsElement();
                case "pageMargins": return new PageMarginsElement2();
                case "pageSetup": return new PageSetupElement();
                case "phoneticPr": return new OptionalValuesModel();
                case "picture": return new BackgroundPictureElement();
                case "printOptions": return new PrintOptionsElement();
                case "protectedRanges": return new ProtectedRangesElement();
                case "rowBreaks": return new RowBreaksElement();
                case "scenarios": return new ScenariosElement();
                case "sheetCalcPr": return new BoolAttributeNode();
                // sheetData becomes a RowsNode, and sheetProtection becomes ProtectionElement3;
                // these names are used as they stand.
                case "sheetData": return new RowsNode();
                case "sheetFormatPr": return new SheetFormatNode();
                case "sheetPr": return new SheetPropertiesNode();
                case "sheetProtection": return new ProtectionElement3();
                case "sheetViews": return new SheetViewsElement();
                case "sortState": return new SortStateElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<IElementContainer>(deep);
    }

    /// <summary>The worksheet part that holds this element.</summary>
    public WorksheetPart b()
    {
        // The as-cast returns null when OwnerPart is null or is not a WorksheetPart, so callers
        // must check the result before using the part.
        return this.OwnerPart as WorksheetPart;
    }

    /// <summary>The dimension child, or null.</summary>
    public DimensionElement c()
    {
        // Index 1 is the position of dimension in childNames; changing that array's order would
        // break both this lookup and the setter below.
        return this.GetElement<DimensionElement>(1);
    }

    /// <summary>Sets the dimension child in its schema place.</summary>
    public void a(DimensionElement value)
    {
        // Uses the same index 1 as the getter; given childNames, this places dimension after
        // sheetPr and before sheetViews.
        this.SetElement<DimensionElement>(1, value);
    }
}
