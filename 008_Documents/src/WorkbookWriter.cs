/*
 * Converts a SpreadsheetDocument's object model into a record-based WorkbookPart. The constructor
 * creates the part with one sheet entry per worksheet and runs Write at once, so the instance is
 * fully populated when construction returns. Write has a StyleIndexer scan the document and
 * arrange itself against the part, then hands that one indexer to every later step.
 * PopulateWorkbook writes sheet-scoped defined names, names every sheet, fills each sheet with
 * properties, background, columns, rows and cells, hyperlinks, merges, breaks, margins, page
 * setup, comments, pictures and charts, and writes the stylesheet last.
 */
using System;
using Valrozo.Documents.Spreadsheets;
using System.Drawing;
using System.IO;
using Valrozo.Documents.Drawing.Charts;
using OrientationType = Valrozo.Documents.Spreadsheets.OrientationType;

internal partial class WorkbookWriter : IDisposable
{
    /// <summary>
    /// The source document. The constructor sets it once, and Write and its helpers read it.
    /// </summary>
    private SpreadsheetDocument _document = null;
    /// <summary>
    /// The target part. It is created in the constructor with as many sheet entries as the document
    /// has worksheets, so entry i is paired with worksheet i throughout PopulateWorkbook.
    /// </summary>
    private WorkbookPart _omlWorkbookPart = null;

    public SpreadsheetDocument GetDocument()
    {
        return this._document;
    }

    private void SetDocument(SpreadsheetDocument value)
    {
        this._document = value;
    }

    internal WorkbookPart GetWorkbookPart()
    {
        return this._omlWorkbookPart;
    }

    private void SetWorkbookPart(WorkbookPart value)
    {
        this._omlWorkbookPart = value;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="WorkbookWriter"/> class.
    /// </summary>
    /// <param name="document">The document.</param>
    public WorkbookWriter(SpreadsheetDocument document)
    {
        // The document must be stored before the part is created, because the part's size comes
        // from document.Workbook.Worksheets.Count. A null document or workbook throws a
        // NullReferenceException here.
        this.SetDocument(document);
        this.SetWorkbookPart(new WorkbookPart(document.Workbook.Worksheets.Count));

        // All conversion happens inside the constructor. A failure in any step, such as the
        // NotSupportedException for an out-of-range picture anchor, surfaces from new
        // WorkbookWriter(...), and no instance is returned.
        this.Write();
    }

    public void AddText(string fileName)
    {
        // Because no instance exists until Write has finished, this and AddStream always act on a
        // part that already holds the whole converted document.
        this.GetWorkbookPart().a(fileName);
    }

    public void AddStream(Stream stream)
    {
        this.GetWorkbookPart().a(stream);
    }

    private void Write()
    {
        // Detect reads the document and Arrange receives the part before any populate step, so the
        // indexer passed below has already seen the whole document.
        StyleIndexer uniquer = new StyleIndexer();
        uniquer.Detect(this.GetDocument());
        uniquer.Arrange(this.GetWorkbookPart());
        StyleIndexer uniqueSource = uniquer;

        this.PopulateContentTypes(this.GetDocument(), this.GetWorkbookPart(), uniqueSource);
        this.PopulatePermissions(this.GetDocument(), this.GetWorkbookPart(), uniqueSource);
        // The same indexer instance is shared by all three populate steps, and content types and
        // permissions run before the workbook body.
        this.PopulateWorkbook(this.GetDocument(), this.GetWorkbookPart(), uniqueSource);
    }

    private void PopulateContentTypes(SpreadsheetDocument doc, WorkbookPart part, StyleIndexer styleIndexer)
    {
    }

    private void PopulatePermissions(SpreadsheetDocument doc, WorkbookPart part, StyleIndexer styleIndexer)
    {
    }

    private void PopulateWorkbook(SpreadsheetDocument doc, WorkbookPart part, StyleIndexer styleIndexer)
    {
        if (doc.Workbook.DefinedNames != null && doc.Workbook.DefinedNames.Count > 0)
        {
            foreach (DefinedName definedName in doc.Workbook.DefinedNames)
            {
                // Only names scoped to a sheet are passed on. A name with no LocalSheetId, or with
                // a negative one, makes no call.
                if (definedName.LocalSheetId != null && definedName.LocalSheetId.HasValue && definedName.LocalSheetId.Value >= 0)
                {
                    // The zero-based LocalSheetId is shifted up by one: a name scoped to the first
                    // sheet (id 0) is written with 1, and one scoped to the third sheet (id 2)
                    // with 3.
                    part.a(definedName.Name, definedName.Reference, (uint)(definedName.LocalSheetId + 1).Value);
                }
            }
        }

        if (doc.Workbook.Worksheets != null)
        {
            // Every sheet is named before any is filled, so a formula can refer to a later sheet.
            for (int i = 0; i < doc.Workbook.Worksheets.Count; i++)
            {
                // Indexing part.g() by i relies on the constructor having sized the part from this
                // same Worksheets.Count.
                part.g()[i].d(doc.Workbook.Worksheets[i].Name);
            }
            for (int i = 0; i < doc.Workbook.Worksheets.Count; i++)
            {
                // Sheets are filled in document order, each with its matching part entry and the
                // shared style indexer.
                this.PopulateWorksheet(doc.Workbook.Worksheets[i], part.g()[i], styleIndexer);

                // A sheet with no State, or whose State is Visible, makes no call. Any other state
                // is written as its enum value narrowed to a byte.
                if (doc.Workbook.Worksheets[i].State != null && doc.Workbook.Worksheets[i].State.HasValue)
                {
                    if (doc.Workbook.Worksheets[i].State.Value != SheetStateType.Visible)
                    {
                        part.b().d().aj().d(i).a(new byte?((byte)doc.Workbook.Worksheets[i].State.Value));
                    }
                }
            }
        }

        // The stylesheet is written only after every sheet has been filled. By then every
        // ApplyColumnStyle, ApplyRowStyle and ApplyCellStyle call made on the indexer has run
        // before styleIndexer.Stylesheet is read.
        this.PopulateStyles(styleIndexer.Stylesheet, part, styleIndexer);
    }

    /// <summary>
    /// Writes the groups in a fixed order: number formats, fonts, cell style formats, cell formats,
    /// then named cell styles. A null or empty group is skipped. Each item gets a freshly created
    /// record of its group's kind, which SpreadsheetStyleMapper2 fills and which is appended in
    /// collection order.
    /// </summary>
    private void PopulateStyles(Stylesheet2 s, WorkbookPart part, StyleIndexer styleIndexer)
    {
        part.d();

        if (s.NumberingFormats != null && s.NumberingFormats.Count > 0)
        {
            foreach (NumberingFormat numberingFormat in s.NumberingFormats)
            {
                // Every entry gets its own new record, so no record is shared between two formats.
                BiffRecord record = RecordFactory2.a.dh(0x41e);
                NumberFormatRecord2 format = new NumberFormatRecord2(record);
                SpreadsheetStyleMapper2.WriteNumberingFormat(numberingFormat, format);

                // Appending in loop order keeps each format's position equal to its position in
                // s.NumberingFormats.
                part.b().d().au().a(format);
            }
        }

        if (s.Fonts != null && s.Fonts.Count > 0)
        {
            foreach (Valrozo.Documents.Spreadsheets.Font font in s.Fonts)
            {
                BiffRecord record = RecordFactory2.a.dh(0x31);
                FontPart newFont = new FontPart(record);
                // Unlike number formats, font mapping also receives the style indexer.
                SpreadsheetStyleMapper2.WriteFont(font, newFont, styleIndexer);

                part.b().d().av().a(newFont);
            }
        }

        if (s.CellStyleXfs != null && s.CellStyleXfs.Count > 0)
        {
            foreach (CellFormat cellFormat in s.CellStyleXfs)
            {
                BiffRecord record = RecordFactory2.a.dh(0xe0);
                CellFormatPart xf = new CellFormatPart(record);
                SpreadsheetStyleMapper2.WriteCellFormat(cellFormat, xf, styleIndexer);
                // Cell style formats and cell formats use the same record kind and are appended
                // through the same chain. They differ only in the call made after mapping: g()
                // here and c() for CellXfs below. Since this loop runs first, every style format
                // precedes every cell format in that sequence.
                xf.g();

                part.b().d().ar().a(xf);
            }
        }

        if (s.CellXfs != null && s.CellXfs.Count > 0)
        {
            foreach (CellFormat cellFormat in s.CellXfs)
            {
                BiffRecord record = RecordFactory2.a.dh(0xe0);
                CellFormatPart xf = new CellFormatPart(record);
                SpreadsheetStyleMapper2.WriteCellFormat(cellFormat, xf, styleIndexer);
                xf.c();

                part.b().d().ar().a(xf);
            }
        }

        if (s.CellStyles != null && s.CellStyles.Count > 0)
        {
            foreach (CellStyle cellStyle in s.CellStyles)
            {
                BiffRecord record = RecordFactory2.a.dh(0x293);
                CellStylePart style = new CellStylePart(record);
                // Named cell styles are mapped with the indexer and appended after all formats
                // have been written.
                SpreadsheetStyleMapper2.WriteCellStyle(cellStyle, style, styleIndexer);

                part.b().d().a1().a(style);
            }
        }

        if (s.TableStyles != null)
        {
            int count = s.TableStyles.Count;
        }

        if (s.TableStyleElements != null)
        {
            int count = s.TableStyleElements.Count;
        }

        s.CustomTableStyles();
    }

    /// <summary>
    /// Populates the worksheet.
    /// </summary>
    private void PopulateWorksheet(Worksheet worksheet, SheetSource xlsWorksheet, StyleIndexer styleIndexer)
    {
        xlsWorksheet.d(worksheet.Name);

        // Sheet-level format flags are written before any background, column, row or cell content.
        SheetProperties(worksheet, xlsWorksheet);

        if (worksheet.BackgroundPicture != null)
        {
            // The background picture stream is decoded into a Bitmap, which is disposed when the
            // using block ends.
            using (Bitmap bmp = new Bitmap(worksheet.BackgroundPicture.GetStream()))
            {
                xlsWorksheet.l().a(bmp);
            }
        }

        foreach (Column col in worksheet.VisitColumns())
        {
            ColumnPart xlsCol;
            // ConvertColumn can yield null, in which case the column is neither added nor styled.
            // Otherwise the column is added first and its style applied afterwards.
            SpreadsheetStyleMapper2.ConvertColumn(col, out xlsCol, styleIndexer);

            if (xlsCol != null)
            {
                xlsWorksheet.l().a(xlsCol);

                styleIndexer.ApplyColumnStyle(col, xlsCol);
            }
        }

        foreach (Row row in worksheet.VisitRows())
        {
            // The row index is narrowed to 16 bits and then widened to int, so only its low 16
            // bits are kept: 300 stays 300, while 65537 becomes 1.
            Column2 xlsRow = xlsWorksheet.l().a((int)(ushort)row.RowIndex.Value);
            SpreadsheetStyleMapper2.WriteRow(row, xlsRow, styleIndexer);

            foreach (Cell cell in row.Cells)
            {
                CellPart xlsCell = null;
                // A cell that converts to null is skipped for both adding and style application.
                SpreadsheetStyleMapper2.ConvertCell(cell, out xlsCell, styleIndexer);

                if (xlsCell != null)
                {
                    xlsWorksheet.l().a(xlsCell);

                    styleIndexer.ApplyCellStyle(cell, xlsCell);
                }
            }

            // A row's style is applied only after all of its cells have been added and styled.
            styleIndexer.ApplyRowStyle(row, xlsRow);
        }

        if (worksheet.Hyperlinks != null && worksheet.Hyperlinks.Count > 0)
        {
            foreach (Hyperlink hyperlink in worksheet.Hyperlinks)
            {
                // Hyperlinks lacking either an Id or a Reference are skipped. For the rest, the
                // range parsed from Reference supplies start and end row and column, and only the
                // tooltip and location travel with it.
                if (!string.IsNullOrEmpty(hyperlink.Id) && !string.IsNullOrEmpty(hyperlink.Reference))
                {
                    uint beginRowIndex16u, beginColIndex8u, endRowIndex16u, endColIndex8u;
                    CellAddress.a(
                        hyperlink.Reference,
                        out beginRowIndex16u,
                        out beginColIndex8u,
                        out endRowIndex16u,
                        out endColIndex8u);
                    xlsWorksheet.l().AddHyperlink(
                        (int)beginRowIndex16u,
                        (int)beginColIndex8u,
                        (int)endRowIndex16u,
                        (int)endColIndex8u,
                        hyperlink.Tooltip,
                        hyperlink.Location);
                }
            }
        }

        if (worksheet.MergeCells != null)
        {
            foreach (MergeCell mergeCell in worksheet.MergeCells)
            {
                string reference = mergeCell.Reference;

                uint beginRowIndex16u, beginColIndex8u, endRowIndex16u, endColIndex8u;
                // A merge range is written only when its reference parses successfully. Otherwise
                // that entry is skipped and the loop continues.
                if (CellAddress.a(reference, out beginRowIndex16u, out beginColIndex8u, out endRowIndex16u, out endColIndex8u))
                {
                    xlsWorksheet.l().MergeCellRange(
                        beginRowIndex16u,
                        beginColIndex8u,
                        endRowIndex16u,
                        endColIndex8u);
                }
            }
        }

        // Row and column breaks come first, then margins and page setup, all before comments and
        // drawings.
        InsertConditionalFormats(worksheet, xlsWorksheet, styleIndexer);
        this.InsertPageMargins(worksheet, xlsWorksheet, styleIndexer);
        this.InsertPageSetup(worksheet, xlsWorksheet, styleIndexer);

        if (worksheet.Comments != null && worksheet.Comments.Count > 0)
        {
            foreach (Comment comment in worksheet.Comments)
            {
                uint beginRowIndex16u, beginColIndex8u;
                // Only the single cell parsed from each comment's reference is used. The rich
                // comment text is flattened by GetPlainText before it is added with the author.
                CellAddress.a(
                    comment.Reference,
                    out beginRowIndex16u,
                    out beginColIndex8u);

                xlsWorksheet.l().AddComment(
                    beginRowIndex16u,
                    beginColIndex8u,
                    comment.Author,
                    comment.CommentText.GetPlainText());
            }
        }

        // Pictures and charts are added last, after all cell content, comments and page settings.
        PopulateDrawing(worksheet, xlsWorksheet, styleIndexer);
    }

    /// <summary>
    /// A PictureShape goes to DrawingObjectToPicture. A ChartDrawing whose chart space, chart, plot
    /// area and plot-area chart are all present goes to the inserter for one of eight chart types.
    /// Any other drawing object, or a chart of any other type, is skipped without error.
    /// </summary>
    private static void PopulateDrawing(Worksheet worksheet, SheetSource xlsWorksheet, StyleIndexer styleIndexer)
    {
        if (worksheet.Drawings != null && worksheet.Drawings.Count > 0)
        {
            foreach (Drawing drawing in worksheet.Drawings)
            {
                if (drawing.DrawingObject is PictureShape)
                {
                    DrawingObjectToPicture((PictureShape)drawing.DrawingObject, drawing, worksheet, xlsWorksheet, styleIndexer);
                }
                else
                {
                    ChartDrawing f = drawing.DrawingObject as ChartDrawing;

                    if (f != null && f.c() != null && f.c().Chart != null)
                    {
                        ChartSpace cs = f.c();

                        if (cs.Chart.PlotArea != null && cs.Chart.PlotArea.Chart != null)
                        {
                            if (cs.Chart.PlotArea.Chart is BarChart)
                            {
                                InsertBarChart(xlsWorksheet, drawing, cs);
                            }
                            else if (cs.Chart.PlotArea.Chart is LineChart)
                            {
                                InsertLineChart(xlsWorksheet, drawing, cs);
                            }
                            else if (cs.Chart.PlotArea.Chart is PieChart)
                            {
                                InsertPieChart(xlsWorksheet, drawing, cs);
                            }
                            else if (cs.Chart.PlotArea.Chart is BubbleChart)
                            {
                                InsertBubbleChart(xlsWorksheet, drawing, cs);
                            }
                            else if (cs.Chart.PlotArea.Chart is AreaChart)
                            {
                                InsertAreaChart(xlsWorksheet, drawing, cs);
                            }
                            else if (cs.Chart.PlotArea.Chart is RadarChart)
                            {
                                InsertRadarChart(xlsWorksheet, drawing, cs);
                            }
                            else if (cs.Chart.PlotArea.Chart is SurfaceChart)
                            {
                                InsertSurfaceChart(xlsWorksheet, drawing, cs);
                            }
                            else if (cs.Chart.PlotArea.Chart is ScatterChart)
                            {
                                InsertScatterChart(xlsWorksheet, drawing, cs);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Inserts the picture of the drawing into the worksheet.
    /// </summary>
    private static void DrawingObjectToPicture(PictureShape drawingObject, Drawing drawing, Worksheet worksheet, SheetSource xlsWorksheet, StyleIndexer styleIndexer)
    {
        // A two-cell anchor gives both corners directly. Each of its four indices must be at most
        // 65535 before narrowing to ushort; otherwise NotSupportedException is thrown and nothing
        // is added.
        TwoCellAnchor twoCellAnchor = drawing.Anchor as TwoCellAnchor;
        if (twoCellAnchor != null)
        {
            if (twoCellAnchor.FromMarker.RowIndex.Value <= 65535 && twoCellAnchor.FromMarker.ColumnIndex.Value <= 65535 &&
                twoCellAnchor.ToMarker.RowIndex.Value <= 65535 && twoCellAnchor.ToMarker.ColumnIndex.Value <= 65535)
            {
                // The picture stream is decoded into an Image that is disposed when the using
                // block ends.
                using (Image image = Image.FromStream(drawingObject.Picture.GetStream()))
                {
                    xlsWorksheet.AddPicture(
                        (ushort)twoCellAnchor.FromMarker.RowIndex.Value,
                        (ushort)twoCellAnchor.FromMarker.ColumnIndex.Value,
                        (ushort)twoCellAnchor.ToMarker.RowIndex.Value,
                        (ushort)twoCellAnchor.ToMarker.ColumnIndex.Value,
                        image);
                }
            }
            else
            {
                throw new NotSupportedException();
            }
        }
        else
        {
            // A one-cell anchor gives only the start cell, whose row and column must each be at
            // most 65535. The end cell is derived from the image size.
            OneCellAnchor oneCellAnchor = drawing.Anchor as OneCellAnchor;
            if (oneCellAnchor != null)
            {
                if (oneCellAnchor.FromMarker.RowIndex.Value <= 65535 && oneCellAnchor.FromMarker.ColumnIndex.Value <= 65535)
                {
                    using (Image image = Image.FromStream(drawingObject.Picture.GetStream()))
                    {
                        int fromRowIndex = oneCellAnchor.FromMarker.RowIndex.Value;
                        int fromColumnIndex = oneCellAnchor.FromMarker.ColumnIndex.Value;

                        int toRowIndex, toRowDy;
                        // worksheet.a receives the image height in pixels, the start row and a
                        // zero offset. Its first out value becomes the end row; toRowDy is not
                        // passed on.
                        worksheet.a(image.Height, fromRowIndex, 0, out toRowIndex, out toRowDy);

                        int toColumnIndex, toColumnDx;
                        // Same derivation for columns, using the image width and the start column.
                        // Only toColumnIndex is used.
                        worksheet.b(image.Width, fromColumnIndex, 0, out toColumnIndex, out toColumnDx);

                        xlsWorksheet.AddPicture(
                            (ushort)oneCellAnchor.FromMarker.RowIndex.Value,
                            (ushort)oneCellAnchor.FromMarker.ColumnIndex.Value,
                            (ushort)toRowIndex,
                            (ushort)toColumnIndex,
                            image);
                    }
                }
                else
                {
                    throw new NotSupportedException();
                }
            }
            else
            {
                // An anchor that is neither two-cell nor one-cell, including a null anchor, throws
                // NotSupportedException.
                throw new NotSupportedException();
            }
        }
    }

    /// <summary>
    /// Every chart inserter follows the same steps. It casts the plot-area chart to its type, picks
    /// a ChartKind, gets the cell range from GetRange, adds the chart object to the sheet, then
    /// passes each series' Values in series order. The inserters differ mainly in the ChartKind
    /// chosen; surface charts use ChartKind.l.
    /// </summary>
    private static ChartObjectPart InsertSurfaceChart(SheetSource xlsWorksheet, Drawing drawing, ChartSpace cs)
    {
        SurfaceChart chart = (SurfaceChart)cs.Chart.PlotArea.Chart;

        ChartKind shapeType = ChartKind.l;
        ushort yBegin, xBegin, yEnd, xEnd;
        GetRange(chart, drawing.Anchor, out yBegin, out xBegin, out yEnd, out xEnd);

        ChartObjectPart obj = xlsWorksheet.AddChart(yBegin, xBegin, yEnd, xEnd, shapeType);

        for (int i = 0; i < chart.Serieses.Count; i++)
        {
            // One call is made per series, in order. A chart with no series makes no call here.
            obj.d().flh.bg(chart.Serieses[i].Values);
        }

        return obj;
    }

    private static ChartObjectPart InsertRadarChart(SheetSource xlsWorksheet, Drawing drawing, ChartSpace cs)
    {
        RadarChart chart = (RadarChart)cs.Chart.PlotArea.Chart;

        // Radar charts use ChartKind.j and otherwise follow the same steps as the other inserters.
        ChartKind shapeType = ChartKind.j;
        ushort yBegin, xBegin, yEnd, xEnd;
        GetRange(chart, drawing.Anchor, out yBegin, out xBegin, out yEnd, out xEnd);

        ChartObjectPart obj = xlsWorksheet.AddChart(yBegin, xBegin, yEnd, xEnd, shapeType);

        for (int i = 0; i < chart.Serieses.Count; i++)
        {
            obj.d().flh.bg(chart.Serieses[i].Values);
        }

        return obj;
    }

    private static ChartObjectPart InsertAreaChart(SheetSource xlsWorksheet, Drawing drawing, ChartSpace cs)
    {
        AreaChart chart = (AreaChart)cs.Chart.PlotArea.Chart;

        // Area charts use ChartKind.i.
        ChartKind shapeType = ChartKind.i;
        ushort yBegin, xBegin, yEnd, xEnd;
        GetRange(chart, drawing.Anchor, out yBegin, out xBegin, out yEnd, out xEnd);
        
        ChartObjectPart obj = xlsWorksheet.AddChart(yBegin, xBegin, yEnd, xEnd, shapeType);

        for (int i = 0; i < chart.Serieses.Count; i++)
        {
            obj.d().flh.bg(chart.Serieses[i].Values);
        }

        return obj;
    }

    private static ChartObjectPart InsertBarChart(SheetSource xlsWorksheet, Drawing drawing, ChartSpace cs)
    {
        BarChart chart = (BarChart)cs.Chart.PlotArea.Chart;

        // Bar charts start from ChartKind.a and switch to ChartKind.c only when BarDirection is
        // Column, so any other direction keeps ChartKind.a.
        ChartKind shapeType = ChartKind.a;
        if (chart.BarDirection == BarDirectionType.Column)
        {
            shapeType = ChartKind.c;
        }

        ushort yBegin, xBegin, yEnd, xEnd;
        GetRange(chart, drawing.Anchor, out yBegin, out xBegin, out yEnd, out xEnd);

        ChartObjectPart obj = xlsWorksheet.AddChart(yBegin, xBegin, yEnd, xEnd, shapeType);

        for (int i = 0; i < chart.Serieses.Count; i++)
        {
            obj.d().flh.bg(chart.Serieses[i].Values);
        }

        return obj;
    }

    /// <summary>
    /// Returns the start and end row and column of a chart's anchor as 16-bit indices, taken
    /// directly from a two-cell anchor or derived from a one-cell anchor.
    /// </summary>
    private static void GetRange(BaseChart chart, Anchor anchor, out ushort yBegin, out ushort xBegin, out ushort yEnd, out ushort xEnd)
    {
        TwoCellAnchor twoCellAnchor = anchor as TwoCellAnchor;
        if (twoCellAnchor != null)
        {
            yBegin = (ushort)twoCellAnchor.FromMarker.RowIndex.Value;
            xBegin = (ushort)twoCellAnchor.FromMarker.ColumnIndex.Value;
            yEnd = (ushort)twoCellAnchor.ToMarker.RowIndex.Value;
            xEnd = (ushort)twoCellAnchor.ToMarker.ColumnIndex.Value;
        }
        else
        {
            // Anything that is not a TwoCellAnchor is cast to OneCellAnchor. Any other anchor type
            // throws InvalidCastException, and a null anchor throws NullReferenceException on the
            // next line.
            OneCellAnchor oneCellAnchor = (OneCellAnchor)anchor;
            
            yBegin = (ushort)oneCellAnchor.FromMarker.RowIndex.Value;
            xBegin = (ushort)oneCellAnchor.FromMarker.ColumnIndex.Value;

            // A one-cell anchor gets a fixed size of 15 rows by 8 columns: a chart starting at row
            // 4, column 2 ends at row 19, column 10.
            yEnd = (ushort)(yBegin + 15);
            xEnd = (ushort)(xBegin + 8);
        }
    }

    private static ChartObjectPart InsertLineChart(SheetSource xlsWorksheet, Drawing drawing, ChartSpace cs)
    {
        LineChart chart = (LineChart)cs.Chart.PlotArea.Chart;
        // Line charts use ChartKind.e.
        ChartKind shapeType = ChartKind.e;
        ushort yBegin, xBegin, yEnd, xEnd;
        GetRange(chart, drawing.Anchor, out yBegin, out xBegin, out yEnd, out xEnd);
        
        ChartObjectPart obj = xlsWorksheet.AddChart(yBegin, xBegin, yEnd, xEnd, shapeType);

        for (int i = 0; i < chart.Serieses.Count; i++)
        {
            obj.d().flh.bg(chart.Serieses[i].Values);
        }

        return obj;
    }

    private static ChartObjectPart InsertPieChart(SheetSource xlsWorksheet, Drawing drawing, ChartSpace cs)
    {
        PieChart chart = (PieChart)cs.Chart.PlotArea.Chart;

        // Pie charts use ChartKind.h.
        ChartKind shapeType = ChartKind.h;
        ushort yBegin, xBegin, yEnd, xEnd;
        GetRange(chart, drawing.Anchor, out yBegin, out xBegin, out yEnd, out xEnd);

        ChartObjectPart obj = xlsWorksheet.AddChart(yBegin, xBegin, yEnd, xEnd, shapeType);

        for (int i = 0; i < chart.Serieses.Count; i++)
        {
            obj.d().flh.bg(chart.Serieses[i].Values);
        }

        return obj;
    }

    /// <summary>
    /// Writes the sheet's row breaks and then its column breaks. Only breaks whose Id is set and
    /// greater than zero are passed, as uint, so an Id of 0 or below makes no call.
    /// </summary>
    private static void InsertConditionalFormats(Worksheet worksheet, SheetSource xlsWorksheet, StyleIndexer styleIndexer)
    {
        if (worksheet.RowBreaks != null)
        {
            foreach (Break rowBreak in worksheet.RowBreaks)
            {
                if (rowBreak.Id != null && rowBreak.Id != null && rowBreak.Id.Value > 0)
                {
                    xlsWorksheet.a((uint)rowBreak.Id.Value);
                }
            }
        }

        if (worksheet.ColumnBreaks != null)
        {
            foreach (Break colBreak in worksheet.ColumnBreaks)
            {
                if (colBreak.Id != null && colBreak.Id != null && colBreak.Id.Value > 0)
                {
                    xlsWorksheet.b((uint)colBreak.Id.Value);
                }
            }
        }
    }

    /// <summary>
    /// Copies each sheet-format property that is set; a property left unset makes no call.
    /// </summary>
    private static void SheetProperties(Worksheet worksheet, SheetSource xlsWorksheet)
    {
        if (worksheet.ZeroHeight != null)
        {
            xlsWorksheet.l().a(worksheet.ZeroHeight.Value);
        }

        if (worksheet.DefaultColumnWidth != null && worksheet.DefaultColumnWidth != null)
        {
            xlsWorksheet.l().h(worksheet.DefaultColumnWidth.Value);
        }

        if (worksheet.DefaultRowHeight != null && worksheet.DefaultRowHeight != null)
        {
            // The default row height is passed through RowHeightConverter before it is written,
            // rather than passed as is.
            xlsWorksheet.l().b(new RowHeightConverter(worksheet.DefaultRowHeight.Value).a());
        }

        if (worksheet.CustomHeight != null && worksheet.CustomHeight != null)
        {
            xlsWorksheet.l().g(worksheet.CustomHeight.Value);
        }

        if (worksheet.ThickTop != null)
        {
            xlsWorksheet.l().f(worksheet.ThickTop.Value);
        }

        if (worksheet.ThickBottom != null && worksheet.ThickBottom != null)
        {
            xlsWorksheet.l().e(worksheet.ThickBottom.Value);
        }
    }

    /// <summary>
    /// Inserts the page margins.
    /// </summary>
    private void InsertPageMargins(Worksheet worksheet, SheetSource xlsWorksheet, StyleIndexer styleIndexer)
    {
        // A sheet without PageMargins makes no margin calls. Within it, each of left, right, top,
        // bottom, header and footer is written only when set.
        if (worksheet.PageMargins != null)
        {
            if (worksheet.PageMargins.Left != null && worksheet.PageMargins.Left != null)
            {
                xlsWorksheet.l().f(worksheet.PageMargins.Left.Value);
            }

            if (worksheet.PageMargins.Right != null && worksheet.PageMargins.Right != null)
            {
                xlsWorksheet.l().c(worksheet.PageMargins.Right.Value);
            }

            if (worksheet.PageMargins.Top != null && worksheet.PageMargins.Top != null)
            {
                xlsWorksheet.l().a(worksheet.PageMargins.Top.Value);
            }

            if (worksheet.PageMargins.Bottom != null && worksheet.PageMargins.Bottom != null)
            {
                xlsWorksheet.l().g(worksheet.PageMargins.Bottom.Value);
            }

            if (worksheet.PageMargins.Header != null)
            {
                xlsWorksheet.l().d(worksheet.PageMargins.Header.Value);
            }

            if (worksheet.PageMargins.Footer != null && worksheet.PageMargins.Footer != null)
            {
                xlsWorksheet.l().e(worksheet.PageMargins.Footer.Value);
            }
        }
    }

    private void InsertPageSetup(Worksheet worksheet, SheetSource xlsWorksheet, StyleIndexer styleIndexer)
    {
        if (worksheet.PageSetup != null)
        {
            // Paper size, scale, first page number and fit-to-width and fit-to-height are narrowed
            // to 16 bits only after checking they are at most 65535; larger values make no call.
            // For example, a Scale of 100 is written as 100, while 70000 is skipped.
            if (worksheet.PageSetup.PaperSize != null && worksheet.PageSetup.PaperSize != null && worksheet.PageSetup.PaperSize.Value <= 65535)
            {
                xlsWorksheet.l().a(new ushort?((ushort)worksheet.PageSetup.PaperSize.Value));
            }

            if (worksheet.PageSetup.Scale != null && worksheet.PageSetup.Scale != null && worksheet.PageSetup.Scale.Value <= 65535)
            {
                xlsWorksheet.l().b((ushort)worksheet.PageSetup.Scale.Value);
            }

            if (worksheet.PageSetup.FirstPageNumber != null && worksheet.PageSetup.FirstPageNumber != null && worksheet.PageSetup.FirstPageNumber.Value <= 65535)
            {
                xlsWorksheet.l().e((ushort)worksheet.PageSetup.FirstPageNumber.Value);
            }

            if (worksheet.PageSetup.FitToWidth != null && worksheet.PageSetup.FitToWidth != null && worksheet.PageSetup.FitToWidth.Value <= 65535)
            {
                xlsWorksheet.l().d((ushort)worksheet.PageSetup.FitToWidth.Value);
            }

            if (worksheet.PageSetup.FitToHeight != null && worksheet.PageSetup.FitToHeight != null && worksheet.PageSetup.FitToHeight.Value <= 65535)
            {
                xlsWorksheet.l().g((ushort)worksheet.PageSetup.FitToHeight.Value);
            }

            if (worksheet.PageSetup.Orientation != null && worksheet.PageSetup.Orientation != null)
            {
                // Portrait is written as 0, and every other orientation value as 1.
                if (worksheet.PageSetup.Orientation == OrientationType.Portrait)
                {
                    xlsWorksheet.l().c((byte)0);
                }
                else
                {
                    xlsWorksheet.l().c((byte)1);
                }
            }

            if (worksheet.PageSetup.PageOrder != null && worksheet.PageSetup.PageOrder != null)
            {
                // OverThenDown is written as 1. DownThenOver and any unlisted value are written as
                // 0.
                switch (worksheet.PageSetup.PageOrder.Value)
                {
                    case PageOrderType.OverThenDown:
                        xlsWorksheet.l().d((byte)1);
                        break;
                    case PageOrderType.DownThenOver:
                    default:
                        xlsWorksheet.l().d((byte)0);
                        break;
                }
            }

            if (worksheet.PageSetup.BlackAndWhite != null && worksheet.PageSetup.BlackAndWhite != null)
            {
                xlsWorksheet.l().d(worksheet.PageSetup.BlackAndWhite.Value);
            }

            if (worksheet.PageSetup.Draft != null && worksheet.PageSetup.Draft != null)
            {
                xlsWorksheet.l().b(worksheet.PageSetup.Draft.Value);
            }

            if (worksheet.PageSetup.CellComments != null && worksheet.PageSetup.CellComments != null)
            {
                // AsDisplayed is written as 1. None and any unlisted value are written as 0.
                switch (worksheet.PageSetup.CellComments.Value)
                {
                    case CellCommentsType.AsDisplayed:
                        xlsWorksheet.l().a((byte)1);
                        break;
                    case CellCommentsType.None:
                    default:
                        xlsWorksheet.l().a((byte)0);
                        break;
                }
            }

            if (worksheet.PageSetup.UseFirstPageNumber != null && worksheet.PageSetup.UseFirstPageNumber != null)
            {
                xlsWorksheet.l().h(worksheet.PageSetup.UseFirstPageNumber.Value);
            }

            if (worksheet.PageSetup.Errors != null)
            {
                // Displayed, Blank, Dash and NA map to 0 through 3 in that order. Any other value
                // makes no call.
                switch (worksheet.PageSetup.Errors.Value)
                {
                    case PrintErrorType.Displayed:
                        xlsWorksheet.l().b((byte)0);
                        break;
                    case PrintErrorType.Blank:
                        xlsWorksheet.l().b((byte)1);
                        break;
                    case PrintErrorType.Dash:
                        xlsWorksheet.l().b((byte)2);
                        break;
                    case PrintErrorType.NA:
                        xlsWorksheet.l().b((byte)3);
                        break;
                }
            }

            // For DPI and copies the bound is strict: 300 is written, but 65535 and above are not.
            if (worksheet.PageSetup.HorizontalDpi != null && worksheet.PageSetup.HorizontalDpi != null
                && worksheet.PageSetup.HorizontalDpi < 65535)
            {
                xlsWorksheet.l().f((ushort)worksheet.PageSetup.HorizontalDpi.Value);
            }

            if (worksheet.PageSetup.VerticalDpi != null && worksheet.PageSetup.VerticalDpi != null
                && worksheet.PageSetup.VerticalDpi < 65535)
            {
                xlsWorksheet.l().c((ushort)worksheet.PageSetup.VerticalDpi.Value);
            }

            if (worksheet.PageSetup.Copies != null && worksheet.PageSetup.Copies != null
                && worksheet.PageSetup.Copies < 65535)
            {
                xlsWorksheet.l().a((ushort)worksheet.PageSetup.Copies.Value);
            }
        }
    }

    public void Dispose()
    {
    }
}
