using System.Collections.Generic;
using System.IO;

// The part classes of a workbook package: relationship type, content type and place of each,
// and the element tree each one holds.

internal static class RelationshipTypes
{
    public const string Office = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/";
    public const string Package = "http://schemas.openxmlformats.org/package/2006/relationships/metadata/";
    public const string SpreadsheetMl = "application/vnd.openxmlformats-officedocument.spreadsheetml.";
}

/// <summary>The workbook part (xl/workbook.xml).</summary>
internal class ExportSettings2 : ElementContainer2
{
    internal override string RelationshipType() { return RelationshipTypes.Office + "officeDocument"; }
    internal override string DefaultContentType { get { return RelationshipTypes.SpreadsheetMl + "sheet.main+xml"; } }
    internal override string TargetFolder { get { return "xl"; } }
    internal override string TargetName { get { return "workbook"; } }
    internal override bool Numbered { get { return false; } }
    protected override XmlNode CreateRoot() { return new WorkbookElement(); }

    /// <summary>The workbook element.</summary>
    public WorkbookElement GetRoot() { return (WorkbookElement)this.Root; }

    public void SetRoot(WorkbookElement root) { this.Root = root; }

    /// <summary>The shared string table part, or null.</summary>
    public SharedStringTablePart GetSharedStringTablePart() { return this.Find<SharedStringTablePart>(); }

    /// <summary>The theme part, or null.</summary>
    public ThemePart GetThemePart() { return this.Find<ThemePart>(); }

    /// <summary>The styles part, or null.</summary>
    public WorkbookStylesPart GetStylesPart() { return this.Find<WorkbookStylesPart>(); }

    private T Find<T>() where T : Entity
    {
        foreach (IdPartPair pair in this.Parts)
        {
            if (pair.OpenXmlPart() is T)
                return (T)pair.OpenXmlPart();
        }
        return null;
    }
}

/// <summary>A worksheet part.</summary>
internal class WorksheetPart : ElementContainer2
{
    internal override string RelationshipType() { return RelationshipTypes.Office + "worksheet"; }
    internal override string DefaultContentType { get { return RelationshipTypes.SpreadsheetMl + "worksheet+xml"; } }
    internal override string TargetFolder { get { return "worksheets"; } }
    internal override string TargetName { get { return "sheet"; } }
    protected override XmlNode CreateRoot() { return new IElementContainer(); }

    /// <summary>The worksheet element.</summary>
    public IElementContainer GetRoot() { return (IElementContainer)this.Root; }

    public void SetRoot(IElementContainer root) { this.Root = root; }

    /// <summary>The comments part, or null.</summary>
    public WorksheetCommentsPart GetCommentsPart()
    {
        foreach (IdPartPair pair in this.Parts)
        {
            if (pair.OpenXmlPart() is WorksheetCommentsPart)
                return (WorksheetCommentsPart)pair.OpenXmlPart();
        }
        return null;
    }

    /// <summary>The table parts.</summary>
    public IEnumerable<TableDefinitionPart> GetTableParts()
    {
        List<TableDefinitionPart> tables = new List<TableDefinitionPart>();
        foreach (IdPartPair pair in this.Parts)
        {
            if (pair.OpenXmlPart() is TableDefinitionPart)
                tables.Add((TableDefinitionPart)pair.OpenXmlPart());
        }
        return tables;
    }
}

/// <summary>A chartsheet part.</summary>
internal class ChartsheetPart : ElementContainer2
{
    internal override string RelationshipType() { return RelationshipTypes.Office + "chartsheet"; }
    internal override string DefaultContentType { get { return RelationshipTypes.SpreadsheetMl + "chartsheet+xml"; } }
    internal override string TargetFolder { get { return "chartsheets"; } }
    internal override string TargetName { get { return "sheet"; } }
    protected override XmlNode CreateRoot() { return new ParentElement2(); }

    /// <summary>The chartsheet element.</summary>
    public ParentElement2 GetRoot() { return (ParentElement2)this.Root; }

    public void SetRoot(ParentElement2 root) { this.Root = root; }
}

/// <summary>A table part.</summary>
internal class TableDefinitionPart : ElementContainer2
{
    internal override string RelationshipType() { return RelationshipTypes.Office + "table"; }
    internal override string DefaultContentType { get { return RelationshipTypes.SpreadsheetMl + "table+xml"; } }
    internal override string TargetFolder { get { return "../tables"; } }
    internal override string TargetName { get { return "table"; } }
    protected override XmlNode CreateRoot() { return new TableElement(); }

    public TableElement GetRoot() { return (TableElement)this.Root; }

    public void SetRoot(TableElement root) { this.Root = root; }
}

/// <summary>The theme part.</summary>
internal class ThemePart : ElementContainer2
{
    internal override string RelationshipType() { return RelationshipTypes.Office + "theme"; }
    internal override string DefaultContentType { get { return "application/vnd.openxmlformats-officedocument.theme+xml"; } }
    internal override string TargetFolder { get { return "theme"; } }
    internal override string TargetName { get { return "theme"; } }
    protected override XmlNode CreateRoot() { return new ThemeXml(); }

    public ThemeXml GetRoot() { return (ThemeXml)this.Root; }

    public void SetRoot(ThemeXml root) { this.Root = root; }
}

/// <summary>The shared string table part.</summary>
internal class SharedStringTablePart : ElementContainer2
{
    internal override string RelationshipType() { return RelationshipTypes.Office + "sharedStrings"; }
    internal override string DefaultContentType { get { return RelationshipTypes.SpreadsheetMl + "sharedStrings+xml"; } }
    internal override string TargetFolder { get { return string.Empty; } }
    internal override string TargetName { get { return "sharedStrings"; } }
    internal override bool Numbered { get { return false; } }
    protected override XmlNode CreateRoot() { return new SharedStringTableNode(); }

    public SharedStringTableNode GetRoot() { return (SharedStringTableNode)this.Root; }

    public void SetRoot(SharedStringTableNode root) { this.Root = root; }
}

/// <summary>The styles part.</summary>
internal class WorkbookStylesPart : ElementContainer2
{
    internal override string RelationshipType() { return RelationshipTypes.Office + "styles"; }
    internal override string DefaultContentType { get { return RelationshipTypes.SpreadsheetMl + "styles+xml"; } }
    internal override string TargetFolder { get { return string.Empty; } }
    internal override string TargetName { get { return "styles"; } }
    internal override bool Numbered { get { return false; } }
    protected override XmlNode CreateRoot() { return new StyleSheetElement(); }

    public StyleSheetElement GetRoot() { return (StyleSheetElement)this.Root; }

    public void SetRoot(StyleSheetElement root) { this.Root = root; }
}

/// <summary>The comments part of a worksheet.</summary>
internal class WorksheetCommentsPart : ElementContainer2
{
    internal override string RelationshipType() { return RelationshipTypes.Office + "comments"; }
    internal override string DefaultContentType { get { return RelationshipTypes.SpreadsheetMl + "comments+xml"; } }
    internal override string TargetFolder { get { return ".."; } }
    internal override string TargetName { get { return "comments"; } }
    protected override XmlNode CreateRoot() { return new CommentsElement(); }

    public CommentsElement GetRoot() { return (CommentsElement)this.Root; }

    public void SetRoot(CommentsElement root) { this.Root = root; }
}

/// <summary>The VML drawing part of a worksheet (comment shapes, legacy shapes).</summary>
internal class ShapeLayoutElement : ElementContainer2
{
    internal override string RelationshipType() { return RelationshipTypes.Office + "vmlDrawing"; }
    internal override string DefaultContentType { get { return "application/vnd.openxmlformats-officedocument.vmlDrawing"; } }
    internal override string TargetFolder { get { return "../drawings"; } }
    internal override string TargetName { get { return "vmlDrawing"; } }
    internal override string TargetExtension { get { return ".vml"; } }
    protected override XmlNode CreateRoot() { return new VmlDrawingElement(); }

    /// <summary>The xml root of the VML drawing.</summary>
    public VmlDrawingElement GetRoot() { return (VmlDrawingElement)this.Root; }

    public void SetRoot(VmlDrawingElement root) { this.Root = root; }
}

/// <summary>The drawing part of a worksheet (anchored pictures, shapes and charts).</summary>
internal class DrawingPart : ElementContainer2
{
    internal override string RelationshipType() { return RelationshipTypes.Office + "drawing"; }
    internal override string DefaultContentType { get { return "application/vnd.openxmlformats-officedocument.drawing+xml"; } }
    internal override string TargetFolder { get { return "../drawings"; } }
    internal override string TargetName { get { return "drawing"; } }
    protected override XmlNode CreateRoot() { return new DrawingAnchorsNode(); }

    public DrawingAnchorsNode GetRoot() { return (DrawingAnchorsNode)this.Root; }

    public void SetRoot(DrawingAnchorsNode root) { this.Root = root; }

    public DrawingAnchorsNode RootElement
    {
        get { return (DrawingAnchorsNode)this.Root; }
        set { this.Root = value; }
    }
}

/// <summary>A chart part.</summary>
internal class ChartPart : ElementContainer2
{
    internal override string RelationshipType() { return RelationshipTypes.Office + "chart"; }
    internal override string DefaultContentType { get { return "application/vnd.openxmlformats-officedocument.drawingml.chart+xml"; } }
    internal override string TargetFolder { get { return "../charts"; } }
    internal override string TargetName { get { return "chart"; } }
    protected override XmlNode CreateRoot() { return new ChartSpaceElement(); }

    public ChartSpaceElement ChartSpace
    {
        get { return (ChartSpaceElement)this.Root; }
        set { this.Root = value; }
    }
}

/// <summary>The application properties part (docProps/app.xml).</summary>
internal class ExtendedPropertyPart : ElementContainer2
{
    internal override string RelationshipType() { return RelationshipTypes.Office + "extended-properties"; }
    internal override string DefaultContentType { get { return "application/vnd.openxmlformats-officedocument.extended-properties+xml"; } }
    internal override string TargetFolder { get { return "docProps"; } }
    internal override string TargetName { get { return "app"; } }
    internal override bool Numbered { get { return false; } }
    protected override XmlNode CreateRoot() { return new ExtendedPropertyList(); }

    public ExtendedPropertyList Content
    {
        get { return (ExtendedPropertyList)this.Root; }
    }

    public void SetRoot(ExtendedPropertyList root) { this.Root = root; }
}

/// <summary>The core properties part (docProps/core.xml).</summary>
internal class PackagePropertiesPart : ElementContainer2
{
    internal override string RelationshipType() { return RelationshipTypes.Package + "core-properties"; }
    internal override string DefaultContentType { get { return "application/vnd.openxmlformats-package.core-properties+xml"; } }
    internal override string TargetFolder { get { return "docProps"; } }
    internal override string TargetName { get { return "core"; } }
    internal override bool Numbered { get { return false; } }
    protected override XmlNode CreateRoot() { return new PropertyElementList(); }

    public PropertyElementList Content
    {
        get { return (PropertyElementList)this.Root; }
    }

    public void SetRoot(PropertyElementList root) { this.Root = root; }
}

/// <summary>The thumbnail picture of the package.</summary>
internal class ThumbnailPart : Entity
{
    internal override string RelationshipType() { return RelationshipTypes.Package + "thumbnail"; }
    internal override string DefaultContentType { get { return "image/jpeg"; } }
    internal override string TargetFolder { get { return "docProps"; } }
    internal override string TargetName { get { return "thumbnail"; } }
    internal override bool Numbered { get { return false; } }
    internal override string TargetExtension { get { return null; } }

    /// <summary>The picture bytes.</summary>
    public Stream Content
    {
        get { return this.GetDataStream(); }
    }

    public string MimeType
    {
        get { return this.GetContentType(); }
    }
}

/// <summary>A picture part (xl/media).</summary>
internal class ImageData : Entity
{
    internal override string RelationshipType() { return RelationshipTypes.Office + "image"; }
    internal override string DefaultContentType { get { return "image/png"; } }
    internal override string TargetFolder { get { return "../media"; } }
    internal override string TargetName { get { return "image"; } }
    internal override string TargetExtension { get { return null; } }
}

/// <summary>An embedded file (a sound of a drawing).</summary>
internal class EmbeddingPart : Entity
{
    internal override string RelationshipType() { return RelationshipTypes.Office + "audio"; }
    internal override string DefaultContentType { get { return "application/octet-stream"; } }
    internal override string TargetFolder { get { return "../media"; } }
    internal override string TargetName { get { return "audio"; } }
    internal override string TargetExtension { get { return null; } }
}
