/*
 * Reads an Open XML spreadsheet package into a SpreadsheetDocument. ReadDocument copies the
 * package's core properties, then walks the package-level parts and hands each workbook,
 * extended-properties or thumbnail part to its reader. ReadWorkbook attaches shared strings, theme
 * and styles to a new Workbook, then turns each listed sheet entry into a Worksheet or Chartsheet
 * according to the content type of its part. One SpreadsheetExporter is created per ReadDocument
 * call and passed to every converter call. The reader owns its WorkbookSource, which Dispose
 * releases.
 */
using System;
using System.IO;
using System.IO.Packaging;
using Valrozo.Documents;
using Valrozo.Documents.Spreadsheets;

internal class SpreadsheetReader : System.IDisposable
{
    private const string CorePropertiesRelationshipType = "http://schemas.openxmlformats.org/package/2006/relationships/metadata/core-properties";

    private const string ThumbnailRelationshipType = "http://schemas.openxmlformats.org/package/2006/relationships/metadata/thumbnail";

    private const string OfficeDocumentRelationshipType = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument";

    private const string ExtendedPropertiesRelationshipType = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/extended-properties";

    /// <summary>
    /// Holds the package being read; set by a constructor and null after Dispose.
    /// </summary>
    private WorkbookSource source;

    public WorkbookSource GetPackage() => this.source;

    private void SetPackage(WorkbookSource value) {
        this.source = value;
    }

    public SpreadsheetReader(string path, bool flag) {
        this.SetPackage(WorkbookSource.Open(path, flag));
    }

    public SpreadsheetReader(Package package) {
        this.SetPackage(WorkbookSource.Open(package));
    }

    public SpreadsheetReader(Stream stream, bool flag) {
        this.SetPackage(WorkbookSource.Open(stream, flag));
    }

    /// <summary>
    /// A passed-in source is taken over as well: Dispose disposes it no matter which constructor
    /// set it.
    /// </summary>
    public SpreadsheetReader(WorkbookSource source) {
        this.SetPackage(source);
    }

    /// <summary>
    /// Starts from a new SpreadsheetDocument(true) and fills it through ReadDocument.
    /// </summary>
    public SpreadsheetDocument CreateDocument() {
        var document = new SpreadsheetDocument(true);
        return this.ReadDocument(document);
    }

    /// <summary>
    /// The exporter is given the document before any part is read. The core properties are replaced
    /// with ones copied from the package properties rather than read from a part in the loop below.
    /// </summary>
    public SpreadsheetDocument ReadDocument(SpreadsheetDocument document) {
        var exporter = new SpreadsheetExporter(this.GetPackage());
        exporter.Document = document;
        document.CoreFileProperties = new CoreFileProperties();
        DocumentPropertyMapper.CopyFromPackageProperties(this.GetPackage().GetPackageProperties(), document.CoreFileProperties);
        // Parts are dispatched by relationship type, and each cast assumes the part class matches
        // that type; a mismatch throws InvalidCastException out of this method. Parts of any other
        // relationship type are skipped.
        foreach (IdPartPair relationship in this.GetPackage().GetParts()) {
            var relationshipType = relationship.OpenXmlPart().RelationshipType();
            if (relationshipType != null) {
                switch (relationshipType) {
                    case OfficeDocumentRelationshipType:
                        this.ReadWorkbook((ExportSettings2)relationship.OpenXmlPart(), document, exporter);
                        break;
                    case ExtendedPropertiesRelationshipType:
                        this.ReadExtendedProperties((ExtendedPropertyPart)relationship.OpenXmlPart(), document);
                        break;
                    case ThumbnailRelationshipType:
                        this.ReadThumbnail((ThumbnailPart)relationship.OpenXmlPart(), document);
                        break;
                }
            }
        }
        // Set last, after every part has been read, from the package's own document type.
        document.DocumentType = (SpreadsheetDocumentType)this.GetPackage().DocumentType();
        return document;
    }

    /// <summary>
    /// A null part leaves Thumbnail as it was; otherwise a new Thumbnail replaces any existing one.
    /// </summary>
    private void ReadThumbnail(ThumbnailPart part, SpreadsheetDocument document) {
        if (part != null) {
            document.Thumbnail = new Thumbnail();
            DocumentPropertyMapper.ReadThumbnail(part, document.Thumbnail);
        }
    }

    /// <summary>
    /// Same pattern as ReadThumbnail: only a non-null part replaces ExtendedFileProperties.
    /// </summary>
    private void ReadExtendedProperties(ExtendedPropertyPart part, SpreadsheetDocument document) {
        if (part != null) {
            document.ExtendedFileProperties = new ExtendedFileProperties();
            DocumentPropertyMapper.ReadExtendedProperties(part, document.ExtendedFileProperties);
        }
    }

    /// <summary>
    /// The new workbook is set on both the document and the exporter before any converter runs. The
    /// root, shared strings, theme and styles are each read only when their part exists, and the
    /// sheet loop comes after all of them.
    /// </summary>
    private void ReadWorkbook(ExportSettings2 workbookPart, SpreadsheetDocument document, SpreadsheetExporter exporter) {
        var workbook = new Workbook(document);
        document.Workbook = workbook;
        exporter.WorkbookModel = document.Workbook;
        if (workbookPart.GetRoot() != null) {
            SheetXmlConverter.ReadWorkbook(workbookPart.GetRoot(), workbook, exporter);
        }
        if (workbookPart.GetSharedStringTablePart() != null) {
            var sharedStrings = new SharedStringList();
            sharedStrings.a(workbook);
            workbook.SharedStringTable = sharedStrings;
            SheetXmlConverter.ReadSharedStrings(workbookPart.GetSharedStringTablePart().GetRoot(), sharedStrings, exporter);
        }
        if (workbookPart.GetThemePart() != null) {
            var theme = new Valrozo.Documents.Drawing.Theme();
            workbook.Theme = theme;
            DrawingMapper.ReadTheme(workbookPart.GetThemePart().GetRoot(), workbook.Theme, exporter);
        }
        if (workbookPart.GetStylesPart() != null) {
            var styleSheet = new Stylesheet2();
            styleSheet.a(workbook);
            workbook.StyleSheeet = styleSheet;
            SheetXmlConverter.ReadStyleSheet(workbookPart.GetStylesPart().GetRoot(), styleSheet);
        }
        if (workbook.SheetList != null) {
            // Each entry's relationship id is looked up on the workbook part, and the sheet's
            // name, id and state are assigned from the entry. An exception for one entry ends work
            // on that entry only, and the loop moves on. Each sheet is added to the workbook
            // before its content is read, so a failure while reading content leaves a partly
            // filled sheet in the list. A failure in the lookup adds nothing.
            foreach (SheetElement sheetElement in workbook.SheetList) {
                try {
                    var part = workbookPart.FindPartById(sheetElement.b());
                    var contentType = part.GetContentType();
                    // A null content type, or any type other than the chartsheet and worksheet
                    // ones, produces no sheet.
                    if (contentType != null) {
                        switch (contentType) {
                            case "application/vnd.openxmlformats-officedocument.spreadsheetml.chartsheet+xml":
                                var chartsheet = new Chartsheet();
                                chartsheet.Name = sheetElement.c();
                                ((Sheet)chartsheet).SheetId = sheetElement.d();
                                chartsheet.State = sheetElement.a();
                                ((Sheet)chartsheet).Workbook = workbook;
                                workbook.Chartsheets.Add(chartsheet);
                                this.ReadChartsheet((ChartsheetPart)part, chartsheet, exporter);
                                break;
                            case "application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml":
                                var worksheet = new Worksheet();
                                worksheet.Name = sheetElement.c();
                                ((Sheet)worksheet).SheetId = sheetElement.d();
                                worksheet.State = sheetElement.a();
                                ((Sheet)worksheet).Workbook = workbook;
                                workbook.Worksheets.Add(worksheet);
                                ReadWorksheet((WorksheetPart)part, worksheet, exporter);
                                break;
                        }
                    }
                } catch {
                }
            }
        }
    }

    /// <summary>
    /// The background picture is checked only after the children are read. An empty or null Id
    /// leaves the picture as read. If the Id can't be resolved to an ImageData part, or attaching
    /// it fails, the picture is removed by setting it to null.
    /// </summary>
    private void ReadChartsheet(ChartsheetPart chartsheetPart, Chartsheet chartsheet, SpreadsheetExporter exporter) {
        SheetXmlConverter.ReadChartsheetChildren(chartsheetPart.GetRoot(), chartsheet, exporter);
        if (chartsheet.BackgroundPicture != null) {
            if (!string.IsNullOrEmpty(chartsheet.BackgroundPicture.Id)) {
                try {
                    var image = (ImageData)chartsheetPart.FindPartById(chartsheet.BackgroundPicture.Id);
                    chartsheet.BackgroundPicture.a(image);
                } catch {
                    chartsheet.BackgroundPicture = null;
                }
            }
        }
    }

    /// <summary>
    /// Static because it uses no reader state.
    /// </summary>
    private static void ReadWorksheet(WorksheetPart worksheetPart, Worksheet worksheet, SpreadsheetExporter exporter) {
        SheetXmlConverter.ReadSheetElements(worksheetPart.GetRoot(), worksheet, exporter);
        // Each hyperlink with an Id takes its Location and IsExternal from the matching external
        // relationship of the worksheet part. Hyperlinks without an Id, or whose relationship
        // isn't found or has no target, keep the values read from the sheet.
        if (worksheet.Hyperlinks != null) {
            if (worksheet.Hyperlinks.Count > 0) {
                foreach (var hyperlink in worksheet.Hyperlinks) {
                    if (!string.IsNullOrEmpty(hyperlink.Id)) {
                        var relationship = worksheetPart.FindExternalRelationship(hyperlink.Id) as ExternalRelationship;
                        if (relationship != null) {
                            if (relationship.Target != null) {
                                hyperlink.Location = relationship.Target.OriginalString;
                                hyperlink.IsExternal = new System.Nullable<bool>(relationship.IsExternal);
                            }
                        }
                    }
                }
            }
        }
        // Comments, and the VML drawing with them, are read only when the comments part has a
        // root; a LegacyDrawing on a sheet without comments isn't loaded here.
        if (worksheetPart.GetCommentsPart() != null) {
            if (worksheetPart.GetCommentsPart().GetRoot() != null) {
                var comments = new Comments();
                worksheet.Comments = comments;
                SheetXmlConverter.ReadCommentAuthors(worksheetPart.GetCommentsPart().GetRoot(), comments, exporter);
                if (worksheet.LegacyDrawing != null) {
                    var vmlPart = worksheetPart.FindPartById(worksheet.LegacyDrawing) as ShapeLayoutElement;
                    if (vmlPart != null) {
                        var drawing = new ShapeLayoutModel();
                        SheetXmlConverter.ReadShapeLayouts(vmlPart, drawing, exporter);
                        worksheet.LegacyVmlDrawing = drawing;
                        // Shapes are matched to comments by building a reference from the row and
                        // column indices and comparing it, ignoring case, with each comment's
                        // Reference. Every comment with that reference gets the shape. Shapes
                        // whose q() is null or lacks either index are skipped.
                        foreach (Shape2 shape in drawing.d()) {
                            if (shape.q() != null
                                && shape.q().GetRowIndex().HasValue
                                && shape.q().GetColumnIndex().HasValue) {
                                var reference = CellAddress.a(shape.q().GetRowIndex().Value, shape.q().GetColumnIndex().Value);
                                for (var index = 0; index < worksheet.Comments.Count; index++) {
                                    if (string.Compare(worksheet.Comments[index].Reference, reference, true) == 0) {
                                        worksheet.Comments[index].CommentShape = shape;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // Same rule as in ReadChartsheet: an unresolvable picture Id drops the background picture.
        if (worksheet.BackgroundPicture != null) {
            if (!string.IsNullOrEmpty(worksheet.BackgroundPicture.Id)) {
                try {
                    var image = (ImageData)worksheetPart.FindPartById(worksheet.BackgroundPicture.Id);
                    worksheet.BackgroundPicture.a(image);
                } catch {
                    worksheet.BackgroundPicture = null;
                }
            }
        }
        // Tables are appended in the order the worksheet part lists its table parts.
        if (worksheetPart.GetTableParts() != null) {
            foreach (TableDefinitionPart tablePart in worksheetPart.GetTableParts()) {
                var table = new Table();
                worksheet.Tables.Add(table);
                SheetXmlConverter.ReadTable(tablePart.GetRoot(), table);
            }
        }
    }

    /// <summary>
    /// Clearing the field after disposing makes a second call do nothing.
    /// </summary>
    public void Dispose() {
        if (this.GetPackage() != null) {
            this.GetPackage().Dispose();
            this.SetPackage(null);
        }
    }
}
