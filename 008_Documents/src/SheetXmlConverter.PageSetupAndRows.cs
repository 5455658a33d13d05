/*
 * Converts spreadsheet model objects to and from their XML elements: page setup, sheet toggles,
 * panes, pattern fills, print options, protected ranges, rows with their cells, and rich text.
 * Most operations come as a Write (model to element) and Read (element to model) pair. Writes skip
 * null model properties, so unset values produce no attribute. Reads copy only values that are
 * present, so anything missing from the XML leaves the target's current property unchanged. Nested
 * data is handled the same way each time: a child element is created, attached to its parent and
 * then filled by the matching single-item converter. Row conversion also calls the writing or
 * export context the caller passes in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Valrozo.Documents.Spreadsheets;

internal partial class SheetXmlConverter
{
    /// <summary>
    /// Enum properties are moved by a plain numeric cast from the model enum to the element's enum,
    /// so each model member must share its number with the matching element member. A value with no
    /// counterpart still casts and is written as that number.
    /// </summary>
    public static void WritePageSetup(PageSetup source, PageSetupElement target)
    {
        if (source.BlackAndWhite != null) target.b(BoolValue.a(source.BlackAndWhite.Value));
        if (source.CellComments != null) target.a(EnumConverter<CellCommentsValue>.b((CellCommentsValue)source.CellComments.Value));
        // Counts and sizes are written only when positive (the first page number and fit values
        // also when zero), because a negative value cannot be cast to the unsigned attribute
        // meaningfully; such values are dropped instead of being saved.
        if (source.Copies != null && source.Copies > 0) target.a(UIntValue.a((uint)source.Copies.Value));
        if (source.Draft != null) target.d(BoolValue.a(source.Draft.Value));
        if (source.Errors != null) target.a(EnumConverter<DisplayBlanksAs2>.b((DisplayBlanksAs2)source.Errors.Value));
        if (source.FirstPageNumber != null && source.FirstPageNumber >= 0) target.c(UIntValue.a((uint)source.FirstPageNumber.Value));
        if (source.FitToHeight != null && source.FitToHeight >= 0) target.h(UIntValue.a((uint)source.FitToHeight.Value));
        if (source.FitToWidth != null && source.FitToWidth >= 0) target.b(UIntValue.a((uint)source.FitToWidth.Value));
        // A zero or negative DPI, paper size or scale is never written. Reading the sheet back
        // therefore leaves the target's earlier value in place, not zero.
        if (source.HorizontalDpi != null && source.HorizontalDpi > 0) target.f(UIntValue.a((uint)source.HorizontalDpi.Value));
        if (source.Id != null) target.a(StringValue.a(source.Id));
        if (source.Orientation != null) target.a(EnumConverter<PageOrientation2>.b((PageOrientation2)source.Orientation.Value));
        if (source.PageOrder != null) target.a(EnumConverter<PageOrder2>.b((PageOrder2)source.PageOrder.Value));
        if (source.PaperSize != null && source.PaperSize > 0) target.e(UIntValue.a((uint)source.PaperSize.Value));
        if (source.Scale != null && source.Scale > 0) target.d(UIntValue.a((uint)source.Scale.Value));
        if (source.UseFirstPageNumber != null) target.c(BoolValue.a(source.UseFirstPageNumber.Value));
        if (source.UsePrinterDefaults != null) target.a(BoolValue.a(source.UsePrinterDefaults.Value));
        if (source.VerticalDpi != null && source.VerticalDpi > 0) target.g(UIntValue.a((uint)source.VerticalDpi.Value));
    }

    /// <summary>
    /// Each field is copied only when its accessor returns an object and HasValueCore reports a
    /// value. Unsigned attribute values are cast to int. In an unchecked context, a stored value
    /// above int.MaxValue wraps negative: 4294967295 becomes -1.
    /// </summary>
    public static void ReadPageSetup(PageSetupElement source, PageSetup target)
    {
        if (source.t() != null && source.t().HasValueCore()) target.BlackAndWhite = source.t().a();
        if (source.w() != null && source.w().HasValueCore()) target.CellComments = (CellCommentsType)source.w().a();
        if (source.n() != null && source.n().HasValueCore()) target.Copies = (int)source.n().a();
        if (source.j() != null && source.j().HasValueCore()) target.Draft = source.j().a();
        if (source.y() != null && source.y().HasValueCore()) target.Errors = (PrintErrorType)source.y().a();
        if (source.q() != null && source.q().HasValueCore()) target.FirstPageNumber = (int)source.q().a();
        if (source.p() != null && source.p().HasValueCore()) target.FitToHeight = (int)source.p().a();
        if (source.b() != null && source.b().HasValueCore()) target.FitToWidth = (int)source.b().a();
        if (source.x() != null && source.x().HasValueCore()) target.HorizontalDpi = (int)source.x().a();
        if (source.r() != null && source.r().HasValueCore()) target.Orientation = (OrientationType)source.r().a();
        if (source.a() != null && source.a().HasValueCore()) target.PageOrder = (PageOrderType)source.a().a();
        if (source.g() != null && source.g().HasValueCore()) target.PaperSize = (int)source.g().a();
        if (source.v() != null && source.v().HasValueCore()) target.Scale = (int)source.v().a();
        if (source.c() != null && source.c().HasValueCore()) target.UseFirstPageNumber = source.c().a();
        if (source.o() != null && source.o().HasValueCore()) target.UsePrinterDefaults = source.o().a();
        if (source.u() != null && source.u().HasValueCore()) target.VerticalDpi = (int)source.u().a();
    }

    /// <summary>
    /// Only the grid-line and heading flags are carried. When the model returns null for either
    /// flag, the element is left without that attribute.
    /// </summary>
    public static void WriteSheetToggles(ViewOptions source, PageSetupNode target)
    {
        if (source.ShowGridLines() != null)
            target.a(BoolValue.a(source.ShowGridLines().Value));

        if (source.ShowHeadings() != null)
            target.b(BoolValue.a(source.ShowHeadings().Value));
    }

    /// <summary>
    /// Each flag is pushed through its setter method only when the element holds a value, so a
    /// missing attribute leaves the view option as it was.
    /// </summary>
    public static void ReadSheetToggles(PageSetupNode source, ViewOptions target)
    {
        if (source.b() != null && source.b().HasValueCore()) target.ShowGridLines(source.b().a());
        if (source.a() != null && source.a().HasValueCore()) target.ShowHeadings(source.a().a());
    }

    /// <summary>
    /// Split positions are converted to double before being written. The top-left cell reference is
    /// copied as text without being checked.
    /// </summary>
    public static void WritePane(Pane source, PaneElement target)
    {
        if (source.ActivePane != null)
            target.a(EnumConverter<CornerPosition2>.b((CornerPosition2)source.ActivePane.Value));

        if (source.HorizontalSplit != null) target.b(DoubleValue2.a((double)source.HorizontalSplit.Value));
        if (source.State != null) target.a(EnumConverter<PaneState>.b((PaneState)source.State.Value));
        if (source.TopLeftCell != null) target.a(StringValue.a(source.TopLeftCell));
        if (source.VerticalSplit != null) target.a(DoubleValue2.a((double)source.VerticalSplit.Value));
    }

    /// <summary>
    /// Pane settings are restored only from attributes that are present. The enum-valued ones are
    /// converted back by numeric cast to PaneType and PaneStateType.
    /// </summary>
    public static void ReadPane(PaneElement source, Pane target)
    {
        if (source.g() != null && source.g().HasValueCore()) target.ActivePane = (PaneType)source.g().a();
        if (source.j() != null && source.j().HasValueCore()) target.HorizontalSplit = source.j().a();
        if (source.b() != null && source.b().HasValueCore()) target.State = (PaneStateType)source.b().a();
        if (source.a() != null && source.a().HasValueCore()) target.TopLeftCell = source.a().a();
        if (source.c() != null && source.c().HasValueCore()) target.VerticalSplit = source.c().a();
    }

    /// <summary>
    /// Colors are assigned as clones rather than the source instances, so later edits to the source
    /// fill's colors do not reach the target. Empty or null colors are skipped and leave the
    /// target's colors in place. A null PatternType likewise keeps the target's existing pattern.
    /// </summary>
    public static void CopyPatternFill(PatternFill source, PatternFill target)
    {
        if (source.PatternType != null)
            target.PatternType = source.PatternType.Value;

        if (source.ForegroundColor != null && !source.ForegroundColor.IsEmpty) target.ForegroundColor = (Color)source.ForegroundColor.Clone();
        if (source.BackgroundColor != null && !source.BackgroundColor.IsEmpty) target.BackgroundColor = (Color)source.BackgroundColor.Clone();
    }

    /// <summary>
    /// The foreground color child is added before the background one, matching SpreadsheetML's
    /// fgColor-then-bgColor order. Each child is attached to the fill first and filled by
    /// WriteColor afterwards. An empty color produces no child at all.
    /// </summary>
    public static void WritePatternFill(PatternFill source, PatternFillElement target)
    {
        if (source.PatternType != null)
            target.a(EnumConverter<CellPattern>.b((CellPattern)source.PatternType.Value));

        if (source.ForegroundColor != null && !source.ForegroundColor.IsEmpty)
        {
            var foregroundElement = new ColorTarget();
            target.a(new XmlNode[] { foregroundElement });
            WriteColor(source.ForegroundColor, foregroundElement);
        }

        if (source.BackgroundColor != null && !source.BackgroundColor.IsEmpty)
        {
            var backgroundElement = new BackgroundColorXml();
            target.a(new XmlNode[] { backgroundElement });
            WriteColor(source.BackgroundColor, backgroundElement);
        }
    }

    public static void ReadPatternFill(PatternFillElement source, PatternFill target)
    {
        if (source.c() != null && source.c().HasValueCore()) target.PatternType = (PatternType)source.c().a();

        // Children are matched by local name only, and unknown children are ignored. If a color
        // element appears twice, the later one overwrites the earlier.
        foreach (XmlNode child in source.ChildNodeArray())
        {
            switch (child.ElementLocalName())
            {
                case "bgColor":
                    Color color;
                    ReadColor((BackgroundColorXml)child, out color);
                    target.BackgroundColor = color;
                    break;
                case "fgColor":
                    Color color2;
                    ReadColor((ColorTarget)child, out color2);
                    target.ForegroundColor = color2;
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Index is already unsigned, so it is wrapped without a cast. The two enum values pass through
    /// numeric casts into the element enums.
    /// </summary>
    public static void WriteOptionalValues(StyleReference source, OptionalValuesModel target)
    {
        if (source.Appearance() != null) target.a(EnumConverter<ParagraphAlignment>.b((ParagraphAlignment)source.Appearance().Value));
        if (source.Index() != null) target.a(UIntValue.a(source.Index().Value));
        if (source.Scheme() != null) target.a(EnumConverter<PhoneticType>.b((PhoneticType)source.Scheme().Value));
    }

    public static void ReadOptionalValues(OptionalValuesModel source, StyleReference target)
    {
        if (source.b() != null && source.b().HasValueCore()) target.Appearance((Level4Gr?)(Level4Gr)source.b().a());
        if (source.c() != null && source.c().HasValueCore()) target.Appearance((uint?)source.c().a());
        if (source.a() != null && source.a().HasValueCore()) target.Appearance((Quarter?)(Quarter)source.a().a());
    }

    /// <summary>
    /// Only the picture's Id is carried. A null Id writes nothing.
    /// </summary>
    public static void WritePictureId(Valrozo.Documents.Drawing.Picture source, BackgroundPictureElement target)
    {
        if (source.Id != null) target.a(StringValue.a(source.Id));
    }

    public static void ReadPictureId(BackgroundPictureElement source, Valrozo.Documents.Drawing.Picture target)
    {
        if (source.a() != null && source.a().HasValueCore()) target.Id = source.a().a();
    }

    /// <summary>
    /// GridLines and GridLinesSet are separate flags, each written on its own. Setting one does not
    /// imply the other.
    /// </summary>
    public static void WritePrintOptions(PrintOptions source, PrintOptionsElement target)
    {
        if (source.GridLines != null) target.a(BoolValue.a(source.GridLines.Value));
        if (source.GridLinesSet != null) target.d(BoolValue.a(source.GridLinesSet.Value));
        if (source.Headings != null) target.e(BoolValue.a(source.Headings.Value));
        if (source.HorizontalCentered != null) target.b(BoolValue.a(source.HorizontalCentered.Value));
        if (source.VerticalCentered != null) target.c(BoolValue.a(source.VerticalCentered.Value));
    }

    public static void ReadPrintOptions(PrintOptionsElement source, PrintOptions target)
    {
        if (source.a() != null && source.a().HasValueCore()) target.GridLines = source.a().a();
        if (source.g() != null && source.g().HasValueCore()) target.GridLinesSet = source.g().a();
        if (source.c() != null && source.c().HasValueCore()) target.Headings = source.c().a();
        if (source.b() != null && source.b().HasValueCore()) target.HorizontalCentered = source.b().a();
        if (source.j() != null && source.j().HasValueCore()) target.VerticalCentered = source.j().a();
    }

    /// <summary>
    /// Every present property is written. The column list is written only when it has at least one
    /// entry. In that case a new list is assigned first and each string is then appended as its own
    /// StringValue, in order.
    /// </summary>
    public static void WriteProtectedRange(TableDefinition source, ProtectedRangeXml target)
    {
        if (source.Name() != null) target.b(StringValue.a(source.Name()));
        if (source.DisplayName() != null) target.b(Base64Value.a(source.DisplayName()));
        if (source.Reference() != null) target.c(StringValue.a(source.Reference()));
        if (source.Range() != null) target.a(CellFormatElement.a(source.Range()));
        if (source.Header() != null) target.a(Base64Value.a(source.Header()));
        if (source.Footer() != null) target.a(StringValue.a(source.Footer()));
        if (source.Columns() != null && source.Columns().Count > 0)
        {
            target.a(new ElementList<StringValue>());
            foreach (string sqref in source.Columns()) target.c().a().Add(new StringValue(sqref));
        }

        if (source.Id() != null) target.a(UIntValue.a(source.Id().Value));
    }

    public static void ReadProtectedRange(ProtectedRangeXml source, TableDefinition target)
    {
        if (source.b() != null && source.b().HasValueCore()) target.Name(source.b().a());
        if (source.p() != null && source.p().HasValueCore()) target.DisplayName(source.p().a());
        if (source.o() != null && source.o().HasValueCore()) target.Reference(source.o().a());
        if (source.a() != null && source.a().HasValueCore()) target.Range(source.a().a());
        if (source.j() != null && source.j().HasValueCore()) target.Header(source.j().a());
        if (source.g() != null && source.g().HasValueCore()) target.Footer(source.g().a());
        // Column entries are appended to the target's existing Columns list, not replacing it.
        // Reading into a definition that already holds columns therefore accumulates them, and
        // Columns() must return a non-null list.
        if (source.c() != null && source.c().a().Count > 0)
            foreach (var sqref in source.c().a()) target.Columns().Add(sqref.a());

        if (source.n() != null && source.n().HasValueCore()) target.Id(source.n().a());
    }

    /// <summary>
    /// Null entries are skipped, so the element can hold fewer protectedRange children than the
    /// source list has items. The others keep their order.
    /// </summary>
    public static void WriteProtectedRanges(TableDefinitionList source, ProtectedRangesElement target)
    {
        foreach (TableDefinition range in source)
        {
            if (range != null)
            {
                var rangeElement = new ProtectedRangeXml();
                target.a(new XmlNode[] { rangeElement });
                WriteProtectedRange(range, rangeElement);
            }
        }
    }

    /// <summary>
    /// Only children named protectedRange are read. Each becomes a new TableDefinition appended in
    /// document order, and any other child is ignored.
    /// </summary>
    public static void ReadProtectedRanges(ProtectedRangesElement source, TableDefinitionList target)
    {
        foreach (XmlNode child in source.ChildNodeArray())
        {
            switch (child.ElementLocalName())
            {
                case "protectedRange":
                    var range = new TableDefinition();
                    ReadProtectedRange((ProtectedRangeXml)child, range);
                    target.Add(range);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// The nullable flags are passed through as they are, without unwrapping. A null flag on the
    /// source leaves the target's flag untouched.
    /// </summary>
    public static void CopyToggleFlags(BoolPair source, BoolPair target)
    {
        if (source.First() != null) target.First(source.First());
        if (source.Second() != null) target.Second(source.Second());
    }

    public static void WriteToggleFlags(BoolPair source, ProtectionElement target)
    {
        if (source.First() != null)
            target.a(BoolValue.a(source.First().Value));

        if (source.Second() != null)
            target.b(BoolValue.a(source.Second().Value));
    }

    public static void ReadToggleFlags(ProtectionElement source, BoolPair target)
    {
        if (source.b() != null && source.b().HasValueCore()) target.First(source.b().a());
        if (source.a() != null && source.a().HasValueCore()) target.Second(source.a().a());
    }

    /// <summary>
    /// The color is formatted as at least eight uppercase hex digits, zero-padded: 16711680 becomes
    /// "00FF0000". A negative long prints all sixteen digits.
    /// </summary>
    public static void WriteRgbColor(RgbColor source, RgbColorNode target)
    {
        if (source.Value != null) target.a(CellFormatElement.a(source.Value.Value.ToString("X8")));
    }

    public static void ReadRgbColor(RgbColorNode source, RgbColor target)
    {
        // The hex text is parsed back into a long: "00FF0000" gives 16711680, and sixteen F digits
        // give -1. Text that is not hex throws a FormatException.
        if (source.a() != null && source.a().HasValueCore()) target.Value = long.Parse(source.a().a(), System.Globalization.NumberStyles.HexNumber);
    }

    /// <summary>
    /// The cast to BorderBase sends the call to the shared base-class overload. Without it,
    /// overload resolution would pick this method again and recurse without end.
    /// </summary>
    public static void WriteBorder(Border source, RightEdge target)
    {
        WriteBorder(source, (BorderBase)target);
    }

    /// <summary>
    /// The cast selects the BorderBase overload of ReadBorder rather than this one, which avoids
    /// infinite recursion.
    /// </summary>
    public static void ReadBorder(RightEdge source, Border target)
    {
        ReadBorder((BorderBase)source, target);
    }

    /// <summary>
    /// Row attributes are written one by one, each only when its model value is non-null. After
    /// that, every cell becomes a child element.
    /// </summary>
    public static void WriteRow(Row source, RowContext target, ExcelWritingContext context)
    {
        if (source.Collapsed != null) target.d(BoolValue.a(source.Collapsed.Value));
        if (source.CustomFormat != null) target.a(BoolValue.a(source.CustomFormat.Value));
        if (source.CustomHeight != null) target.c(BoolValue.a(source.CustomHeight.Value));
        if (source.DyDescent != null) target.a(DoubleValue2.a((double)source.DyDescent.Value));
        if (source.Height != null) target.b(DoubleValue2.a((double)source.Height.Value));
        if (source.Hidden != null) target.e(BoolValue.a(source.Hidden.Value));
        if (source.OutlineLevel != null) target.a(ByteValue.a(source.OutlineLevel.Value));
        // For example, model row 4 is written as row 5.
        if (source.RowIndex != null) target.b(UIntValue.a((uint)(source.RowIndex.Value + 1))); // Row index using base 1
        if (source.ShowPhonetic != null) target.f(BoolValue.a(source.ShowPhonetic.Value));
        // Spans get a fresh list only when at least one span exists. A null or empty Spans leaves
        // the row without that attribute.
        if (source.Spans != null && source.Spans.Count > 0)
        {
            target.a(new ElementList<StringValue>());
            foreach (string sqref in source.Spans) target.b().a().Add(new StringValue(sqref));
        }

        if (source.StyleIndex != null) target.a(UIntValue.a((uint)source.StyleIndex.Value));
        if (source.ThickBot != null) target.b(BoolValue.a(source.ThickBot.Value));
        if (source.ThickTop != null) target.g(BoolValue.a(source.ThickTop.Value));

        // Cells are enumerated through VisitCells rather than the Cells list directly. Each cell
        // element is attached to the row before anything fills it. The context sees it first
        // through SkipCell, then WriteCell copies the cell's own data, and finally
        // context.WriteCell runs. Changing this order changes what the context can observe on the
        // element.
        if (source.Cells != null && source.Cells.Count > 0)
        {
            foreach (var cell in source.VisitCells())
            {
                var cElement = new CellContext();
                target.a(new XmlNode[] { cElement });
                context.SkipCell(cell, cElement);
                WriteCell(cell, cElement);
                context.WriteCell(cell, cElement);
            }
        }
    }

    /// <summary>
    /// Row attributes are restored only when present. Cells are then rebuilt from the row's c
    /// children.
    /// </summary>
    public static void ReadRow(RowContext source, Row target, SpreadsheetExporter context)
    {
        if (source.c() != null && source.c().HasValueCore()) target.Collapsed = source.c().a();
        if (source.r() != null && source.r().HasValueCore()) target.CustomFormat = source.r().a();
        if (source.u() != null && source.u().HasValueCore()) target.CustomHeight = source.u().a();
        if (source.s() != null && source.s().HasValueCore()) target.DyDescent = source.s().a();
        if (source.q() != null && source.q().HasValueCore()) target.Height = source.q().a();
        if (source.j() != null && source.j().HasValueCore()) target.Hidden = source.j().a();
        // For example, r="1" becomes model row 0.
        if (source.o() != null && source.o().HasValueCore()) target.RowIndex = (int?)(source.o().a() - 1); // Row index using base 1
        if (source.p() != null && source.p().HasValueCore()) target.ShowPhonetic = source.p().a();
        if (source.g() != null && source.g().HasValueCore()) target.StyleIndex = (int)source.g().a();
        if (source.a() != null && source.a().HasValueCore()) target.ThickBot = source.a().a();
        if (source.n() != null && source.n().HasValueCore()) target.ThickTop = source.n().a();

        // Unlike protected-range columns, Spans is replaced with a new list, so spans already on
        // the target are discarded whenever the element carries any.
        if (source.b() != null && source.b().a().Count > 0)
        {
            target.Spans = new System.Collections.Generic.List<string>();
            foreach (var sqref in source.b().a()) target.Spans.Add(sqref.a());
        }

        // Only children named c are read. Each new cell gets its attributes from ReadCell before
        // the context's ConvertCellValue runs on the same element, and is then appended to Cells
        // in document order. That list must already exist.
        foreach (XmlNode child in source.ChildNodeArray())
        {
            switch (child.ElementLocalName())
            {
                case "c":
                    var cell = new Cell();
                    ReadCell((CellContext)child, cell, context);
                    context.ConvertCellValue((CellContext)child, cell);
                    target.Cells.Add(cell);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// The cast to PageBreakBase selects the shared overload instead of calling this method again.
    /// </summary>
    public static void WritePageBreaks(PageBreaks source, RowBreaksElement target)
    {
        WritePageBreaks(source, (PageBreakBase)target);
    }

    /// <summary>
    /// The cast to PageBreakBase routes reading to the shared base overload and prevents
    /// self-recursion.
    /// </summary>
    public static void ReadPageBreaks(RowBreaksElement source, PageBreaks target)
    {
        ReadPageBreaks((PageBreakBase)source, target);
    }

    /// <summary>
    /// The plain text element, when present, is added before any run elements. Runs follow in list
    /// order, each attached first and filled afterwards. A null or empty run list adds no run
    /// children.
    /// </summary>
    public static void WriteRichText(RichText source, RichTextBase target)
    {
        if (source.Text != null)
        {
            var textElement = new RichTextTextXml();
            target.a(new XmlNode[] { textElement });
            WriteText(source.Text, textElement);
        }

        if (source.Runs != null && source.Runs.Count > 0)
            foreach (var item in source.Runs)
            {
                var run = new RichTextRunXml();
                target.a(new XmlNode[] { run });
                WriteRichTextRun(item, run);
            }
    }
}
