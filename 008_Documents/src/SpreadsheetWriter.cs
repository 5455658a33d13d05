/*
 * Writes a SpreadsheetDocument into a new Open XML spreadsheet package. WriteDocument writes the
 * workbook part first, then adds extended properties, core properties and the thumbnail as
 * package-level parts. WriteWorkbook builds the sheet list and a part for each worksheet or
 * chartsheet, then the theme, styles and shared strings, and writes the workbook element last. One
 * ExcelWritingContext per WriteDocument call carries state between the converters. Relationship
 * ids come from counters: one for the workbook part, one for the package, and a fresh one for each
 * sheet's own parts.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Packaging;
using Valrozo.Documents;
using Valrozo.Documents.Spreadsheets;

internal class SpreadsheetWriter : System.IDisposable
{
    private WorkbookSource source;

    private SpreadsheetDocument document;

    /// <summary>
    /// Shared by every sheet, the theme, the styles and the shared strings, so each takes the next
    /// value in turn. For example, with two sheets plus a theme, styles and shared strings, the
    /// sheets take the first two values and the others the next three in that order. Like the
    /// package counter below, it isn't reset between writes, so a second write on the same instance
    /// continues the numbering.
    /// </summary>
    private UnsignedRelationshipIdCounter workbookRelationshipIds = new UnsignedRelationshipIdCounter(1u);

    /// <summary>
    /// Supplies ids, in that order, to whichever of the extended-properties, core-properties and
    /// thumbnail parts exist.
    /// </summary>
    private RelationshipIdSequence packageRelationshipIds = new RelationshipIdSequence(1);

    public WorkbookSource GetOpcPackage() => this.source;

    private void SetOpcPackage(WorkbookSource value) {
        this.source = value;
    }

    private SpreadsheetDocument GetDocument() => this.document;

    private void SetDocument(SpreadsheetDocument value) {
        this.document = value;
    }

    public SpreadsheetWriter(Package package) {
        this.SetOpcPackage(WorkbookSource.CreateNew(package, Level5.Value0));
    }

    public SpreadsheetWriter(string path) {
        this.SetOpcPackage(WorkbookSource.CreateNew(path, Level5.Value0));
    }

    public SpreadsheetWriter(Stream stream) {
        this.SetOpcPackage(WorkbookSource.CreateNew(stream, Level5.Value0));
    }

    /// <summary>
    /// Sets only the document; no target package exists until Load creates one or Save is given
    /// one.
    /// </summary>
    public SpreadsheetWriter(SpreadsheetDocument document) {
        this.SetDocument(document);
    }

    /// <summary>
    /// Creates a new package at the path and writes the document given to the document constructor
    /// into it.
    /// </summary>
    public void Load(string path) {
        this.SetOpcPackage(WorkbookSource.CreateNew(path, Level5.Value0));
        this.WriteDocument(this.GetDocument(), this.GetOpcPackage());
    }

    public void Load(Stream stream) {
        this.SetOpcPackage(WorkbookSource.CreateNew(stream, Level5.Value0));
        this.WriteDocument(this.GetDocument(), this.GetOpcPackage());
    }

    /// <summary>
    /// Writes into a package the caller supplies. This writer doesn't keep it, so Dispose won't
    /// close it.
    /// </summary>
    public void Save(WorkbookSource target) {
        this.WriteDocument(this.GetDocument(), target);
    }

    /// <summary>
    /// The workbook is written before the package-level property parts. The context is created per
    /// call, so nothing collected in it carries over to another write.
    /// </summary>
    private void WriteDocument(SpreadsheetDocument document, WorkbookSource target) {
        var workbookPart = target.GetWorkbookPart();
        var context = new ExcelWritingContext(document);
        context.Theme = target;
        context.Drawings = workbookPart;
        this.WriteWorkbook(document.Workbook, workbookPart, context);
        if (document.ExtendedFileProperties != null) {
            var extendedPart = target.AddNewPart<ExtendedPropertyPart>(this.packageRelationshipIds.NextRelationshipId());
            this.WriteExtendedProperties(document.ExtendedFileProperties, extendedPart);
        }
        if (document.CoreFileProperties != null) {
            var corePart = target.AddNewPart<PackagePropertiesPart>(this.packageRelationshipIds.NextRelationshipId());
            this.WriteCoreProperties(document.CoreFileProperties, corePart);
        }
        if (document.Thumbnail != null) {
            var thumbnailPart = target.AddNewPart<ThumbnailPart>(document.Thumbnail.ContentType, this.packageRelationshipIds.NextRelationshipId());
            thumbnailPart.a(document.Thumbnail.GetStream());
        }
    }

    /// <summary>
    /// The xsi, dcterms and dc prefixes and their namespace URIs are passed to the root before it
    /// is set on the part. They are therefore in place before DocumentPropertyMapper writes the
    /// properties.
    /// </summary>
    private void WriteCoreProperties(CoreFileProperties properties, PackagePropertiesPart part) {
        var elements = new PropertyElementList();
        elements.e("xsi", "http://www.w3.org/2001/XMLSchema-instance");
        elements.e("dcterms", "http://purl.org/dc/terms/");
        elements.e("dc", "http://purl.org/dc/elements/1.1/");
        part.SetRoot(elements);
        DocumentPropertyMapper.WriteCoreProperties(properties, part);
    }

    /// <summary>
    /// Same order as for core properties, with only the vt prefix.
    /// </summary>
    private void WriteExtendedProperties(ExtendedFileProperties properties, ExtendedPropertyPart part) {
        var elements = new ExtendedPropertyList();
        elements.e("vt", "http://schemas.openxmlformats.org/officeDocument/2006/docPropsVTypes");
        part.SetRoot(elements);
        DocumentPropertyMapper.WriteExtendedProperties(properties, part);
    }

    /// <summary>
    /// The sheet list is rebuilt from workbook.Sheets, replacing any entries read from a file. Each
    /// sheet's SheetId is overwritten with the counter value, so ids follow the order of Sheets.
    /// With no sheets the list is left untouched.
    /// </summary>
    private void WriteWorkbook(Workbook workbook, ExportSettings2 workbookPart, ExcelWritingContext context) {
        var workbookElement = new WorkbookElement();
        workbookPart.SetRoot(workbookElement);
        workbookElement.e("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        if (workbook.Sheets != null && workbook.Sheets.Count > 0) {
            if (workbook.SheetList != null) {
                workbook.SheetList.Clear();
            }
            else {
                workbook.SheetList = new SheetElementList();
            }
            foreach (Sheet sheet in workbook.Sheets) {
                // The sheet id and the relationship id for this sheet's part come from the same
                // counter value, so the two stay in step.
                var sheetId = this.workbookRelationshipIds.NextValue();
                var relationshipId = this.workbookRelationshipIds.CurrentRelationshipId();
                var sheetList = workbook.SheetList;
                var sheetElement = new SheetElement();
                sheetElement.a(relationshipId);
                sheetElement.a(new System.Nullable<uint>(sheetId));
                sheetElement.b(sheet.Name);
                sheetElement.a(sheet.State);
                sheetList.Add(sheetElement);
                sheet.SheetId = new System.Nullable<uint>(sheetId);
                // Sheets that are neither worksheets nor chartsheets get a list entry but no part.
                if (sheet is Worksheet) {
                    this.WriteWorksheet(workbook, workbookPart, context, relationshipId, (Worksheet)sheet);
                }
                else if (sheet is Chartsheet) {
                    this.WriteChartsheet(workbook, workbookPart, context, relationshipId, (Chartsheet)sheet);
                }
            }
        }
        // NextValue is called first so the theme gets a relationship id that no sheet uses.
        if (workbook.Theme != null) {
            this.workbookRelationshipIds.NextValue();
            var themePart = workbookPart.n<ThemePart>(this.workbookRelationshipIds.CurrentRelationshipId());
            this.WriteTheme(workbook.Theme, themePart, context);
        }
        // Styles and shared strings are written after all sheets, so the shared string part sees
        // every string the context holds once the sheets are done. The workbook element itself is
        // written last.
        this.WriteStyles(workbook, workbookPart);
        this.WriteSharedStrings(workbookPart, context);
        SheetXmlConverter.WriteWorkbook(workbook, workbookElement, context);
    }

    private void WriteSharedStrings(ExportSettings2 workbookPart, ExcelWritingContext context) {
        // With no shared strings, no part is added and no counter value is used.
        if (context.SharedStrings.Count > 0) {
            this.workbookRelationshipIds.NextValue();
            var sharedStringsPart = workbookPart.n<SharedStringTablePart>(this.workbookRelationshipIds.CurrentRelationshipId());
            sharedStringsPart.SetRoot(context.Finish());
        }
    }

    private void WriteStyles(Workbook workbook, ExportSettings2 workbookPart) {
        // A workbook without a style sheet gets no styles part and uses no counter value. x14ac is
        // passed to the markup-compatibility attributes, and the mc and x14ac prefixes with their
        // URIs are passed to the root, so the name listed there has a matching declaration.
        if (workbook.StyleSheeet != null) {
            this.workbookRelationshipIds.NextValue();
            var stylesPart = workbookPart.n<WorkbookStylesPart>(this.workbookRelationshipIds.CurrentRelationshipId());
            var styleSheetElement = new StyleSheetElement();
            var ignorable = new MarkupCompatibilityAttributes();
            ignorable.d(StringValue.a("x14ac"));
            styleSheetElement.c(ignorable);
            stylesPart.SetRoot(styleSheetElement);
            stylesPart.GetRoot().e("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
            stylesPart.GetRoot().e("x14ac", "http://schemas.microsoft.com/office/spreadsheetml/2009/9/ac");
            SheetXmlConverter.WriteStyleSheet(workbook.StyleSheeet, stylesPart.GetRoot());
        }
    }

    private void WriteWorksheet(Workbook workbook, ExportSettings2 workbookPart, ExcelWritingContext context, string relationshipId, Worksheet worksheet) {
        // Each sheet numbers its own parts from a new counter, which is also set as
        // context.PictureIds. Within a sheet, ids are taken here for hyperlinks, the background
        // picture, the comments part, the VML drawing and the tables, in that order.
        var sheetRelationshipIds = new UnsignedRelationshipIdCounter(1u);
        context.PictureIds = sheetRelationshipIds;
        // The row and column bounds are cleared for each sheet; WriteWorksheetDimension at the end
        // runs only after this sheet's content is written.
        context.MinColumn = context.MinRow = context.MaxColumn = context.MaxRow = null;
        var worksheetPart = workbookPart.n<WorksheetPart>(relationshipId);
        var worksheetElement = new IElementContainer();
        var ignorable = new MarkupCompatibilityAttributes();
        ignorable.d(StringValue.a("x14ac"));
        worksheetElement.c(ignorable);
        worksheetPart.SetRoot(worksheetElement);
        worksheetPart.GetRoot().e("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        worksheetPart.GetRoot().e("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
        worksheetPart.GetRoot().e("x14ac", "http://schemas.microsoft.com/office/spreadsheetml/2009/9/ac");
        if (worksheet.Hyperlinks != null && worksheet.Hyperlinks.Count > 0) {
            // With IsExternal unset, only a Location that parses as an absolute URI gets a
            // relationship; a relative or invalid one keeps its existing Id. With IsExternal true,
            // any Location is accepted, relative or absolute, and a null or malformed one throws
            // from the Uri constructor. With IsExternal false, no relationship is made.
            foreach (var hyperlink in worksheet.Hyperlinks) {
                System.Uri uri = null;
                var isExternal = hyperlink.IsExternal;
                if (!isExternal.HasValue) {
                    if (System.Uri.TryCreate(hyperlink.Location, System.UriKind.Absolute, out uri)) {
                        var hyperlinkId = sheetRelationshipIds.NextRelationshipId();
                        worksheetPart.a(uri, true, hyperlinkId);
                        hyperlink.Id = hyperlinkId;
                    }
                }
                else if (hyperlink.IsExternal.Value) {
                    uri = new System.Uri(hyperlink.Location, System.UriKind.RelativeOrAbsolute);
                    var hyperlinkId = sheetRelationshipIds.NextRelationshipId();
                    worksheetPart.a(uri, true, hyperlinkId);
                    hyperlink.Id = hyperlinkId;
                }
            }
        }
        // The picture's Id is overwritten with the new per-sheet id before the converter writes
        // the sheet.
        if (worksheet.BackgroundPicture != null) {
            var pictureId = sheetRelationshipIds.NextRelationshipId();
            var imagePart = worksheetPart.d3<ImageData>(worksheet.BackgroundPicture.ContentType, pictureId);
            imagePart.a(worksheet.BackgroundPicture.GetStream());
            worksheet.BackgroundPicture.Id = pictureId;
        }
        SheetXmlConverter.WriteWorksheet(worksheet, worksheetPart.GetRoot(), context);
        // WriteComments must run before the legacy drawing block. When the sheet has comments it
        // creates LegacyVmlDrawing if needed, and only then does the check below write the VML
        // part.
        WriteComments(worksheet, sheetRelationshipIds, worksheetPart);
        if (worksheet.LegacyVmlDrawing != null) {
            var legacyDrawing = new ILegacyDrawingElement();
            // This id is taken after the comments part's id, and the VML part is created under the
            // id read back from the new element.
            legacyDrawing.a(StringValue.a(sheetRelationshipIds.NextRelationshipId()));
            worksheetPart.GetRoot().a(new XmlNode[] { legacyDrawing });
            var vmlPart = worksheetPart.n<ShapeLayoutElement>(legacyDrawing.a().a());
            vmlPart.SetRoot(new VmlDrawingElement());
            SheetXmlConverter.WriteShapeLayouts(worksheet.LegacyVmlDrawing, vmlPart, context);
        }
        // The table count is set from Tables.Count up front. Each table then gets its own id and
        // part, listed in Tables order.
        if (worksheet.Tables != null && worksheet.Tables.Count > 0) {
            var tableParts = new TableParts();
            tableParts.a(UIntValue.a((uint)worksheet.Tables.Count));
            worksheetPart.GetRoot().a(new XmlNode[] { tableParts });
            foreach (Table table in worksheet.Tables) {
                var tableId = sheetRelationshipIds.NextRelationshipId();
                var tablePart = worksheetPart.n<TableDefinitionPart>(tableId);
                tablePart.SetRoot(new TableElement());
                SheetXmlConverter.WriteTable(table, tablePart.GetRoot());
                var tablePartElement = new TablePart();
                tablePartElement.a(StringValue.a(tableId));
                tableParts.a(new XmlNode[] { tablePartElement });
            }
        }
        context.WriteWorksheetDimension(worksheet, worksheetPart.GetRoot());
    }

    /// <summary>
    /// Same per-sheet numbering as a worksheet, with the background picture as the only part made
    /// here before the converters run.
    /// </summary>
    private void WriteChartsheet(Workbook workbook, ExportSettings2 workbookPart, ExcelWritingContext context, string relationshipId, Chartsheet chartsheet) {
        var sheetRelationshipIds = new UnsignedRelationshipIdCounter(1u);
        context.PictureIds = sheetRelationshipIds;
        var chartsheetPart = workbookPart.n<ChartsheetPart>(relationshipId);
        chartsheetPart.SetRoot(new ParentElement2());
        chartsheetPart.GetRoot().e("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        if (chartsheet.BackgroundPicture != null) {
            var pictureId = sheetRelationshipIds.NextRelationshipId();
            var imagePart = chartsheetPart.d3<ImageData>(chartsheet.BackgroundPicture.ContentType, pictureId);
            imagePart.a(chartsheet.BackgroundPicture.GetStream());
            chartsheet.BackgroundPicture.Id = pictureId;
        }
        SheetXmlConverter.WriteChartsheet(chartsheet, chartsheetPart.GetRoot(), context);
        context.WriteChartsheet(chartsheet, chartsheetPart.GetRoot());
    }

    /// <summary>
    /// Only a sheet with at least one comment gets a comments part, and its id is taken before the
    /// VML drawing's. Comments are walked from last to first, so shapes created here are appended
    /// to the drawing in reverse comment order. Shapes that already exist are restyled in place.
    /// </summary>
    private static void WriteComments(Worksheet worksheet, UnsignedRelationshipIdCounter relationshipIds, WorksheetPart worksheetPart) {
        if (worksheet.Comments != null && worksheet.Comments.Count > 0) {
            var commentsPart = worksheetPart.n<WorksheetCommentsPart>(relationshipIds.NextRelationshipId());
            commentsPart.SetRoot(new CommentsElement());
            SheetXmlConverter.WriteCommentAuthors(worksheet.Comments, commentsPart.GetRoot());
            EnsureLegacyDrawing(worksheet);
            for (int index = worksheet.Comments.Count - 1; index >= 0; index--) {
                if (worksheet.Comments[index].CommentShape == null) {
                    worksheet.Comments[index].CommentShape = new Shape2();
                    ApplyCommentShape(worksheet, index, worksheet.Comments[index]);
                    worksheet.LegacyVmlDrawing.d().Add(worksheet.Comments[index].CommentShape);
                }
                else {
                    ApplyCommentShape(worksheet, index, worksheet.Comments[index]);
                }
            }
        }
    }

    /// <summary>
    /// Makes sure the drawing and its shape type exist before comment shapes refer to them. A
    /// drawing created here skips the shape-type search. An existing drawing with shape types is
    /// given the first match from FindTextBoxShapeType through a(), and that match may be null.
    /// When the drawing's a() is still null after that, a new ServiceContext is built, set through
    /// a() and added to the list from f().
    /// </summary>
    private static void EnsureLegacyDrawing(Worksheet worksheet) {
        if (worksheet.LegacyVmlDrawing == null) {
            var drawing = new ShapeLayoutModel();
            var shapeLayout = new ContainerRecord();
            shapeLayout.a(new System.Nullable<OrderKind>(OrderKind.b));
            var idMap = new NoteRecord();
            idMap.a(new System.Nullable<OrderKind>(OrderKind.b));
            idMap.a("1");
            shapeLayout.a(idMap);
            drawing.a(shapeLayout);
            worksheet.LegacyVmlDrawing = drawing;
        }
        else if (worksheet.LegacyVmlDrawing.f() != null && worksheet.LegacyVmlDrawing.f().Count > 0) {
            worksheet.LegacyVmlDrawing.a(FindTextBoxShapeType(worksheet.LegacyVmlDrawing.f()));
        }
        if (worksheet.LegacyVmlDrawing.a() == null) {
            var drawing = worksheet.LegacyVmlDrawing;
            var shapeType = new ServiceContext();
            shapeType.n(worksheet.LegacyVmlDrawing.e());
            shapeType.t("21600,21600");
            shapeType.m("");
            shapeType.a(new System.Nullable<int>((int)worksheet.LegacyVmlDrawing.dgr.c()));
            var stroke = new ItemRecord2();
            stroke.IsLocked = new System.Nullable<bool>(true);
            stroke.Status = new System.Nullable<Direction2>(Direction2.b);
            shapeType.SetValidator(stroke);
            var path = new DetailSource();
            path.a(new System.Nullable<Option>(Option.c));
            shapeType.SetResolver(path);
            drawing.a(shapeType);
            worksheet.LegacyVmlDrawing.f().Add(worksheet.LegacyVmlDrawing.a());
        }
    }

    /// <summary>
    /// Returns the first shape type whose a7() equals "_x0000_t202" exactly and whose bg() equals
    /// the given string ignoring case. Returns null when none match or the list is empty.
    /// </summary>
    private static ServiceContext FindTextBoxShapeType(List<ServiceContext> shapeTypes) {
        foreach (var shapeType in shapeTypes) {
            if (shapeType.a7() == "_x0000_t202") {
                if (shapeType.bg() != null) {
                    if (string.Compare(shapeType.bg(), "m,l,21600r21600,l21600,xe", true) == 0) {
                        return shapeType;
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Positions the shape from the comment's cell and the sheet's default row height and column
    /// width. The values are formatted with the invariant culture, so the decimal separator is
    /// always a point. The size is fixed at 108pt by 59.25pt.
    /// </summary>
    private static void ApplyCommentShape(Worksheet worksheet, int index, Comment comment) {
        var shape = comment.CommentShape;
        var rowHeight = worksheet.GetDefaultRowHeight();
        var columnWidth = worksheet.GetDefaultColumnWidth();
        uint row, column;
        CellAddress.a(comment.Reference, out row, out column);
        shape.a(new SpreadsheetCellStyle());
        shape.q().SetBorderStyle(new System.Nullable<Level19>(Level19.k));
        shape.q().SetPrefix(GetCommentAnchor(worksheet, comment));
        shape.q().SetSuffix("false");
        shape.q().SetBorderStyle(new System.Nullable<uint>(column));
        shape.q().SetHeight(new System.Nullable<uint>(row));
        shape.r("#ffffe1");
        shape.a("#" + worksheet.LegacyVmlDrawing.a().a7());
        shape.a(new System.Nullable<ToggleState3>(ToggleState3.a));
        shape.n(worksheet.LegacyVmlDrawing.b());
        shape.a(new SimpleValueWrapper());
        shape.bq().b("position", "absolute");
        // For example, column 1 with a default width of 9 gives (1 + 1) * 9 + 1.25 = 19.25pt. For
        // margin-top below, row 3 with a default height of 15 gives (3 + 1) * 15 + 1.5 = 61.5pt.
        shape.bq().b("margin-left", string.Format(CultureInfo.InvariantCulture, "{0}pt", (column + 1) * columnWidth + 1.25));
        shape.bq().b("margin-top", string.Format(CultureInfo.InvariantCulture, "{0}pt", (row + 1) * rowHeight + 1.5));
        shape.bq().b("width", "108pt");
        shape.bq().b("height", "59.25pt");
        var style = shape.bq();
        // An explicit ZIndex wins; otherwise the comment's position in the list plus one is used,
        // so the first comment gets "1".
        var zIndex = comment.ZIndex.HasValue ? comment.ZIndex.GetValueOrDefault().ToString() : (index + 1).ToString();
        style.b("z-index", zIndex);
        shape.bq().b("z-visibility", "visible");
        var fill = new ContactRecord();
        fill.SetCode("#ffffe1");
        shape.a(fill);
        var shadow = new Discount();
        shadow.f("black");
        shadow.b(new System.Nullable<bool>(true));
        shadow.a(new System.Nullable<bool>(true));
        shape.a(shadow);
        var textBox = new Billing();
        textBox.b("mso-direction-alt:auto");
        shape.a(textBox);
        var path = new ItemRecord2();
        path.Status = new System.Nullable<Direction2>(Direction2.a);
        shape.a(path);
    }

    /// <summary>
    /// Builds eight comma-separated values from the cell; for row 2 and column 1 it yields "2, 15,
    /// 2, 2, 4, 31, 6, 1".
    /// </summary>
    private static string GetCommentAnchor(Worksheet worksheet, Comment comment) {
        uint row, column;
        CellAddress.a(comment.Reference, out row, out column);
        return string.Format(
            "{0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}",
            column + 1u, 15u, row, 2u, column + 3u, 31u, row + 4u, 1u);
    }

    /// <summary>
    /// Unlike the other parts, the theme element is filled by DrawingMapper before it is set as the
    /// part's root.
    /// </summary>
    private void WriteTheme(Valrozo.Documents.Drawing.Theme theme, ThemePart themePart, ExcelWritingContext context) {
        var themeXml = new ThemeXml();
        var ignorable = new MarkupCompatibilityAttributes();
        ignorable.d(StringValue.a(""));
        themeXml.c(ignorable);
        themeXml.e("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        themeXml.e("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
        themeXml.e("thm15", "http://schemas.microsoft.com/office/thememl/2012/main");
        themeXml.a(new ExtraAttribute("thm15", "id", "http://schemas.microsoft.com/office/thememl/2012/main", "{62F939B6-93AF-4DB8-9C6B-D6C7DFDC589F}"));
        DrawingMapper.WriteTheme(theme, themeXml, context);
        themePart.SetRoot(themeXml);
    }

    private void CopyCoreProperties(CoreFileProperties properties, PackageProperties packageProperties) {
        DocumentPropertyMapper.CopyToPackageProperties(properties, packageProperties);
    }

    /// <summary>
    /// Closes the package this writer created and clears the field, so a second call does nothing.
    /// A package passed to Save isn't touched.
    /// </summary>
    public void Dispose() {
        if (this.GetOpcPackage() != null) {
            this.GetOpcPackage().Close();
            this.SetOpcPackage(null);
        }
    }
}
