/*
 * Converts spreadsheet formatting and cell objects to and from their XML element counterparts:
 * cell formats and their collections, cell styles, cells with formula and value children, cell
 * watches, colors and color scales, and a column copy helper. Each Write method sets on an element
 * only the values that are present on the model object. Each Read method walks the element's
 * attributes and child nodes and fills a model object the caller supplies. Collection writers
 * create one child per non-null item and hand it to the single-item writer; collection readers
 * pick children by local name, build a new item and add it in document order.
 */
using System;
using System.Globalization;
using Valrozo.Documents.Spreadsheets;

internal partial class SheetXmlConverter {
    /// <summary>
    /// Writes the id and flag values that are set, then derives the apply flags instead of copying
    /// ApplyAlignment, ApplyFill and the rest from the model. Unset nullable properties leave the
    /// element untouched.
    /// </summary>
    public static void WriteCellFormat(Valrozo.Documents.Spreadsheets.CellFormat format, CellFormatXf element) {
        if (format.BorderId.HasValue) {
            element.d(UIntValue.a((uint)format.BorderId.Value));
        }
        if (format.FillId.HasValue) {
            element.e(UIntValue.a((uint)format.FillId.Value));
        }
        if (format.FontId.HasValue) {
            element.a(UIntValue.a((uint)format.FontId.Value));
        }
        if (format.FormatId.HasValue) {
            element.b(UIntValue.a((uint)format.FormatId.Value));
        }
        if (format.NumberFormatId.HasValue) {
            element.c(UIntValue.a((uint)format.NumberFormatId.Value));
        }
        if (format.PivotButton.HasValue) {
            element.d(BoolValue.a(format.PivotButton.Value));
        }
        if (format.QuotePrefix.HasValue) {
            element.e(BoolValue.a(format.QuotePrefix.Value));
        }
        // An alignment child is written only if the Alignment object holds at least one value, so
        // an empty Alignment produces neither the child nor its apply flag.
        if (format.Alignment != null && format.Alignment.HasAnyValue()) {
            element.a(BoolValue.a(true));
            AlignmentElement alignmentElement = new AlignmentElement();
            element.a(new XmlNode[] { alignmentElement });
            WriteAlignment(format.Alignment, alignmentElement);
        }
        // Protection needs only a non-null object, unlike alignment, so an empty BoolPair still
        // produces a protection child and sets its apply flag.
        if (format.Protection != null) {
            element.b(BoolValue.a(true));
            ProtectionElement protectionElement = new ProtectionElement();
            element.a(new XmlNode[] { protectionElement });
            WriteToggleFlags(format.Protection, protectionElement);
        }
        // Apply flags for fill, font and border depend on a non-zero id. For example, FillId 0
        // writes the fill id but no apply flag, while FillId 3 writes both.
        if (format.FillId.HasValue && format.FillId.Value != 0) {
            element.c(BoolValue.a(true));
        }
        if (format.FontId.HasValue && format.FontId.Value != 0) {
            element.h(BoolValue.a(true));
        }
        if (format.BorderId.HasValue && format.BorderId.Value != 0) {
            element.f(BoolValue.a(true));
        }
    }

    /// <summary>
    /// Reads every attribute that holds a value, including the stored apply flags, which
    /// WriteCellFormat does not write back from these properties. Attributes with no value leave
    /// the matching property as it was.
    /// </summary>
    public static void ReadCellFormat(CellFormatXf element, Valrozo.Documents.Spreadsheets.CellFormat format) {
        if (element.x() != null && element.x().HasValueCore()) {
            format.ApplyAlignment = new System.Nullable<bool>(element.x().a());
        }
        if (element.w() != null && element.w().HasValueCore()) {
            format.ApplyBorder = new System.Nullable<bool>(element.w().a());
        }
        if (element.a() != null && element.a().HasValueCore()) {
            format.ApplyFill = new System.Nullable<bool>(element.a().a());
        }
        if (element.o() != null && element.o().HasValueCore()) {
            format.ApplyFont = new System.Nullable<bool>(element.o().a());
        }
        if (element.p() != null && element.p().HasValueCore()) {
            format.ApplyNumberFormat = new System.Nullable<bool>(element.p().a());
        }
        if (element.n() != null && element.n().HasValueCore()) {
            format.ApplyProtection = new System.Nullable<bool>(element.n().a());
        }
        if (element.g() != null && element.g().HasValueCore()) {
            // The unsigned attribute values are cast to int, so the model stores ids as signed
            // integers.
            format.BorderId = new System.Nullable<int>((int)element.g().a());
        }
        if (element.q() != null && element.q().HasValueCore()) {
            format.FillId = new System.Nullable<int>((int)element.q().a());
        }
        if (element.s() != null && element.s().HasValueCore()) {
            format.FontId = new System.Nullable<int>((int)element.s().a());
        }
        if (element.r() != null && element.r().HasValueCore()) {
            format.FormatId = new System.Nullable<int>((int)element.r().a());
        }
        if (element.t() != null && element.t().HasValueCore()) {
            format.NumberFormatId = new System.Nullable<int>((int)element.t().a());
        }
        if (element.v() != null && element.v().HasValueCore()) {
            format.PivotButton = new System.Nullable<bool>(element.v().a());
        }
        if (element.u() != null && element.u().HasValueCore()) {
            format.QuotePrefix = new System.Nullable<bool>(element.u().a());
        }
        // Only alignment and protection children are read and any other child is ignored. If a
        // child name repeats, the later child replaces the earlier object.
        foreach (XmlNode child in element.ChildNodeArray()) {
            switch (child.ElementLocalName()) {
            case "alignment":
                format.Alignment = new Valrozo.Documents.Spreadsheets.Alignment();
                ReadAlignment((AlignmentElement)child, format.Alignment);
                break;
            case "protection":
                format.Protection = new BoolPair();
                ReadToggleFlags((ProtectionElement)child, format.Protection);
                break;
            }
        }
    }

    /// <summary>
    /// The count attribute is set first, from formats.Count. Then each non-null format gets its own
    /// xf child, which is appended and then filled by WriteCellFormat.
    /// </summary>
    public static void WriteCellFormats(Valrozo.Documents.Spreadsheets.CellFormats formats, CellFormatsCollectionElement element) {
        element.a(UIntValue.a((uint)formats.Count));
        foreach (Valrozo.Documents.Spreadsheets.CellFormat format in formats) {
            if (format != null) {
                CellFormatXf formatElement = new CellFormatXf();
                element.a(new XmlNode[] { formatElement });
                WriteCellFormat(format, formatElement);
            }
        }
    }

    /// <summary>
    /// Children are matched by local name, so non-xf children are skipped. Each xf child yields a
    /// new CellFormat, added in document order.
    /// </summary>
    public static void ReadCellFormats(CellFormatsCollectionElement element, Valrozo.Documents.Spreadsheets.CellFormats formats) {
        foreach (XmlNode child in element.ChildNodeArray()) {
            string name = child.ElementLocalName();
            if (name != null && name == "xf") {
                Valrozo.Documents.Spreadsheets.CellFormat format = new Valrozo.Documents.Spreadsheets.CellFormat();
                ReadCellFormat((CellFormatXf)child, format);
                formats.Add(format);
            }
        }
    }

    /// <summary>
    /// Copies each set property of the FieldDefinition onto the formula element. Booleans, strings,
    /// the unsigned priority and two enum values go through their own value wrappers; the label is
    /// passed as it is.
    /// </summary>
    public static void WriteCellFormula(FieldDefinition formula, CellFormulaElement element) {
        if (formula.GetVisible().HasValue) {
            element.g(BoolValue.a(formula.GetVisible().Value));
        }
        if (formula.GetEnabled().HasValue) {
            element.a(BoolValue.a(formula.GetEnabled().Value));
        }
        if (formula.GetRequired().HasValue) {
            element.c(BoolValue.a(formula.GetRequired().Value));
        }
        if (formula.GetEditable().HasValue) {
            element.d(BoolValue.a(formula.GetEditable().Value));
        }
        if (formula.GetSelected().HasValue) {
            element.e(BoolValue.a(formula.GetSelected().Value));
        }
        if (formula.GetFieldKind().HasValue) {
            // The field kind is cast to FormulaKind and converted with EnumConverter before it is
            // stored.
            element.a(EnumConverter<FormulaKind>.b((FormulaKind)formula.GetFieldKind().Value));
        }
        if (formula.GetHidden().HasValue) {
            element.f(BoolValue.a(formula.GetHidden().Value));
        }
        if (formula.GetProtected().HasValue) {
            element.b(BoolValue.a(formula.GetProtected().Value));
        }
        if (formula.GetCaption() != null) {
            element.b(StringValue.a(formula.GetCaption()));
        }
        if (formula.GetDescription() != null) {
            element.c(StringValue.a(formula.GetDescription()));
        }
        if (formula.GetTooltip() != null) {
            element.a(StringValue.a(formula.GetTooltip()));
        }
        if (formula.GetPriority().HasValue) {
            element.a(UIntValue.a((uint)formula.GetPriority().Value));
        }
        if (formula.GetCategory().HasValue) {
            // The category is cast to ColumnWidthMode before it is converted with EnumConverter.
            element.a(EnumConverter<ColumnWidthMode>.b((ColumnWidthMode)formula.GetCategory().Value));
        }
        if (formula.GetLabel() != null) {
            element.b(formula.GetLabel());
        }
    }

    /// <summary>
    /// Fills the FieldDefinition through its setters and only for attributes that hold a value. The
    /// label is taken whenever it is non-null, with no has-value check.
    /// </summary>
    public static void ReadCellFormula(CellFormulaElement element, FieldDefinition formula) {
        if (element.a() != null && element.a().HasValueCore()) {
            formula.SetVisible(new System.Nullable<bool>(element.a().a()));
        }
        if (element.u() != null && element.u().HasValueCore()) {
            formula.SetEnabled(new System.Nullable<bool>(element.u().a()));
        }
        if (element.q() != null && element.q().HasValueCore()) {
            formula.SetRequired(new System.Nullable<bool>(element.q().a()));
        }
        if (element.o() != null && element.o().HasValueCore()) {
            formula.SetEditable(new System.Nullable<bool>(element.o().a()));
        }
        if (element.s() != null && element.s().HasValueCore()) {
            formula.SetSelected(new System.Nullable<bool>(element.s().a()));
        }
        if (element.g() != null && element.g().HasValueCore()) {
            // The stored field kind is cast to Quadrant3 on reading.
            formula.SetFieldKind(new System.Nullable<Quadrant3>((Quadrant3)element.g().a()));
        }
        if (element.n() != null && element.n().HasValueCore()) {
            formula.SetHidden(new System.Nullable<bool>(element.n().a()));
        }
        if (element.b() != null && element.b().HasValueCore()) {
            formula.SetProtected(new System.Nullable<bool>(element.b().a()));
        }
        if (element.c() != null && element.c().HasValueCore()) {
            formula.SetCaption(element.c().a());
        }
        if (element.j() != null && element.j().HasValueCore()) {
            formula.SetDescription(element.j().a());
        }
        if (element.p() != null && element.p().HasValueCore()) {
            formula.SetTooltip(element.p().a());
        }
        if (element.t() != null && element.t().HasValueCore()) {
            formula.SetPriority(new System.Nullable<int>((int)element.t().a()));
        }
        if (element.r() != null && element.r().HasValueCore()) {
            // The stored category is cast to Toggle on reading.
            formula.SetCategory(new System.Nullable<Toggle>((Toggle)element.r().a()));
        }
        if (element.x() != null) {
            formula.SetLabel(element.x());
        }
    }

    /// <summary>
    /// Writes only the style properties that are set or non-null. BuiltinId and FormatId are
    /// already unsigned and are passed without a cast; OutlineLevel is cast to uint.
    /// </summary>
    public static void WriteCellStyle(Valrozo.Documents.Spreadsheets.CellStyle style, CellStyleElement element) {
        if (style.BuiltinId.HasValue) {
            element.b(UIntValue.a(style.BuiltinId.Value));
        }
        if (style.CustomBuiltin.HasValue) {
            element.b(BoolValue.a(style.CustomBuiltin.Value));
        }
        if (style.FormatId.HasValue) {
            element.c(UIntValue.a(style.FormatId.Value));
        }
        if (style.Hidden.HasValue) {
            element.a(BoolValue.a(style.Hidden.Value));
        }
        if (style.Name != null) {
            element.a(StringValue.a(style.Name));
        }
        if (style.OutlineLevel.HasValue) {
            element.a(UIntValue.a((uint)style.OutlineLevel.Value));
        }
    }

    /// <summary>
    /// Reads each style attribute only if it holds a value. The outline level comes back as an int,
    /// while the builtin and format ids stay unsigned.
    /// </summary>
    public static void ReadCellStyle(CellStyleElement element, Valrozo.Documents.Spreadsheets.CellStyle style) {
        if (element.j() != null && element.j().HasValueCore()) {
            style.BuiltinId = new System.Nullable<uint>(element.j().a());
        }
        if (element.c() != null && element.c().HasValueCore()) {
            style.CustomBuiltin = new System.Nullable<bool>(element.c().a());
        }
        if (element.b() != null && element.b().HasValueCore()) {
            style.FormatId = new System.Nullable<uint>(element.b().a());
        }
        if (element.g() != null && element.g().HasValueCore()) {
            style.Hidden = new System.Nullable<bool>(element.g().a());
        }
        if (element.n() != null && element.n().HasValueCore()) {
            style.Name = element.n().a();
        }
        if (element.o() != null && element.o().HasValueCore()) {
            style.OutlineLevel = new System.Nullable<int>((int)element.o().a());
        }
    }

    /// <summary>
    /// Same pattern as WriteCellFormats: the count is taken from the collection first, then one xf
    /// child is written per non-null CellFormat using the shared WriteCellFormat.
    /// </summary>
    public static void WriteCellStyleFormats(Valrozo.Documents.Spreadsheets.CellStyleFormats formats, CellStyleFormatsElement element) {
        element.a(UIntValue.a((uint)formats.Count));
        foreach (Valrozo.Documents.Spreadsheets.CellFormat format in formats) {
            if (format != null) {
                CellFormatXf formatElement = new CellFormatXf();
                element.a(new XmlNode[] { formatElement });
                WriteCellFormat(format, formatElement);
            }
        }
    }

    /// <summary>
    /// Style formats use the same xf element and ReadCellFormat as cell formats; only the target
    /// collection type differs.
    /// </summary>
    public static void ReadCellStyleFormats(CellStyleFormatsElement element, Valrozo.Documents.Spreadsheets.CellStyleFormats formats) {
        foreach (XmlNode child in element.ChildNodeArray()) {
            string name = child.ElementLocalName();
            if (name != null && name == "xf") {
                Valrozo.Documents.Spreadsheets.CellFormat format = new Valrozo.Documents.Spreadsheets.CellFormat();
                ReadCellFormat((CellFormatXf)child, format);
                formats.Add(format);
            }
        }
    }

    /// <summary>
    /// Sets the count from styles.Count, then appends and fills one cellStyle child per non-null
    /// style.
    /// </summary>
    public static void WriteCellStyles(Valrozo.Documents.Spreadsheets.CellStyles styles, CellStylesCollectionElement element) {
        element.a(UIntValue.a((uint)styles.Count));
        foreach (Valrozo.Documents.Spreadsheets.CellStyle style in styles) {
            if (style != null) {
                CellStyleElement styleElement = new CellStyleElement();
                element.a(new XmlNode[] { styleElement });
                WriteCellStyle(style, styleElement);
            }
        }
    }

    /// <summary>
    /// Only children named cellStyle are turned into CellStyle objects; other children are ignored.
    /// </summary>
    public static void ReadCellStyles(CellStylesCollectionElement element, Valrozo.Documents.Spreadsheets.CellStyles styles) {
        foreach (XmlNode child in element.ChildNodeArray()) {
            string name = child.ElementLocalName();
            if (name != null && name == "cellStyle") {
                Valrozo.Documents.Spreadsheets.CellStyle style = new Valrozo.Documents.Spreadsheets.CellStyle();
                ReadCellStyle((CellStyleElement)child, style);
                styles.Add(style);
            }
        }
    }

    /// <summary>
    /// Writes the cell attributes that are set, then at most one formula child followed by at most
    /// one value child.
    /// </summary>
    public static void WriteCell(Valrozo.Documents.Spreadsheets.Cell cell, CellElement element) {
        if (cell.CellMetaIndex.HasValue) {
            element.b(UIntValue.a((uint)cell.CellMetaIndex.Value));
        }
        if (cell.CellReference != null) {
            element.a(StringValue.a(cell.CellReference));
        }
        if (cell.DataType.HasValue) {
            element.a(EnumConverter<CellDataType>.b((CellDataType)cell.DataType.Value));
        }
        if (cell.ShowPhonetic.HasValue) {
            element.a(BoolValue.a(cell.ShowPhonetic.Value));
        }
        if (cell.StyleIndex.HasValue) {
            element.a(UIntValue.a((uint)cell.StyleIndex.Value));
        }
        if (cell.ValueMetaIndex.HasValue) {
            element.c(UIntValue.a(cell.ValueMetaIndex.Value));
        }
        // A formula child is written only if the formula has a label. A FieldDefinition without
        // one is dropped on write, even if other properties are set.
        if (cell.CellFormula != null && cell.CellFormula.GetLabel() != null) {
            CellFormulaElement formulaElement = new CellFormulaElement();
            WriteCellFormula(cell.CellFormula, formulaElement);
            element.a(formulaElement);
        }
        // The value child is written only if the value has text. A TextCell holding only rich text
        // therefore produces no v child here.
        if (cell.CellValue != null && cell.CellValue.GetText() != null) {
            CellValueElement valueElement = new CellValueElement();
            WriteCellValue(cell.CellValue, valueElement);
            element.a(valueElement);
        }
    }

    /// <summary>
    /// Fills the cell from its attributes, then builds the formula and value from its f, v and is
    /// children. The exporter is only passed on to ReadRichTextRuns for inline strings.
    /// </summary>
    public static void ReadCell(CellElement element, Valrozo.Documents.Spreadsheets.Cell cell, SpreadsheetExporter exporter) {
        if (element.b() != null && element.b().HasValueCore()) {
            cell.CellMetaIndex = new System.Nullable<int>((int)element.b().a());
        }
        if (element.n() != null && element.n().HasValueCore()) {
            cell.CellReference = element.n().a();
        }
        if (element.a() != null && element.a().HasValueCore()) {
            // The stored data type is cast straight to CellValueType, so the reader uses a
            // different enum type from the CellDataType the writer converts from.
            cell.DataType = new System.Nullable<Valrozo.Documents.Spreadsheets.CellValueType>((Valrozo.Documents.Spreadsheets.CellValueType)element.a().a());
        }
        if (element.q() != null && element.q().HasValueCore()) {
            cell.ShowPhonetic = new System.Nullable<bool>(element.q().a());
        }
        if (element.j() != null && element.j().HasValueCore()) {
            cell.StyleIndex = new System.Nullable<int>((int)element.j().a());
        }
        if (element.c() != null && element.c().HasValueCore()) {
            cell.ValueMetaIndex = new System.Nullable<uint>(element.c().a());
        }
        foreach (XmlNode child in element.ChildNodeArray()) {
            switch (child.ElementLocalName()) {
            case "f":
                // Reading a formula also gives the cell a fresh, empty TextCell, so a cell with
                // only a formula still has a non-null value. A value read from an earlier child is
                // replaced.
                cell.CellFormula = new FieldDefinition();
                cell.CellValue = new TextCell();
                ReadCellFormula((CellFormulaElement)child, cell.CellFormula);
                break;
            case "v":
                // Each v or is child replaces CellValue, so if several are present the last one
                // wins.
                cell.CellValue = new TextCell();
                ReadCellValue((CellValueElement)child, cell.CellValue);
                break;
            case "is":
                cell.CellValue = new TextCell();
                // The RichText is attached before ReadRichTextRuns runs, and the runs are then
                // read into the object returned by GetRichTextValue.
                cell.CellValue.SetRichTextValue(new Valrozo.Documents.Spreadsheets.RichText());
                ReadRichTextRuns((InlineStringNode)child, cell.CellValue.GetRichTextValue(), exporter);
                break;
            }
        }
    }

    /// <summary>
    /// Passes the cell text to the element unchanged; WriteCell calls this only when the text is
    /// non-null.
    /// </summary>
    public static void WriteCellValue(TextCell value, CellValueElement element) {
        element.b(value.GetText());
    }

    /// <summary>
    /// Copies the element text into the TextCell with no null or has-value check.
    /// </summary>
    public static void ReadCellValue(CellValueElement element, TextCell value) {
        value.SetText(element.x());
    }

    /// <summary>
    /// A watch with null text leaves its element without that attribute.
    /// </summary>
    public static void WriteCellWatch(ListItem watch, CellWatchItem element) {
        if (watch.GetText() != null) {
            element.a(StringValue.a(watch.GetText()));
        }
    }

    public static void ReadCellWatch(CellWatchItem element, ListItem watch) {
        if (element.a() != null && element.a().HasValueCore()) {
            watch.SetText(element.a().a());
        }
    }

    /// <summary>
    /// Unlike the other collection writers, no count attribute is set here; non-null watches are
    /// each written to a new cellWatch child.
    /// </summary>
    public static void WriteCellWatches(ItemList2 watches, CellWatchesContainer element) {
        foreach (ListItem watch in watches) {
            if (watch != null) {
                CellWatchItem watchElement = new CellWatchItem();
                element.a(new XmlNode[] { watchElement });
                WriteCellWatch(watch, watchElement);
            }
        }
    }

    /// <summary>
    /// Only cellWatch children are read; each becomes a new ListItem, added in document order.
    /// </summary>
    public static void ReadCellWatches(CellWatchesContainer element, ItemList2 watches) {
        foreach (XmlNode child in element.ChildNodeArray()) {
            string name = child.ElementLocalName();
            if (name != null && name == "cellWatch") {
                ListItem watch = new ListItem();
                ReadCellWatch((CellWatchItem)child, watch);
                watches.Add(watch);
            }
        }
    }

    /// <summary>
    /// Casts to ColorBase so that plain colors share WriteColorElement with any other color element
    /// that derives from ColorBase.
    /// </summary>
    public static void WriteColor(Valrozo.Documents.Spreadsheets.Color color, ColorElement element) {
        WriteColorElement(color, (ColorBase)element);
    }

    /// <summary>
    /// The out color may be null if the element carries no auto, indexed, theme or RGB value.
    /// </summary>
    public static void ReadColor(ColorElement element, out Valrozo.Documents.Spreadsheets.Color color) {
        ReadColorElement((ColorBase)element, out color);
    }

    /// <summary>
    /// Copies both values whenever their holders are non-null, without checking HasValueCore,
    /// unlike CopyFlagAndIndexIfSet below.
    /// </summary>
    public static void CopyFlagAndIndex(FlagAndIndexElement source, FlagAndIndexElement target) {
        if (source.a() != null) {
            target.a(BoolValue.a(source.a().a()));
        }
        if (source.b() != null) {
            target.a(UIntValue.a(source.b().a()));
        }
    }

    /// <summary>
    /// Copies a value only if its holder is non-null and reports a value, so unset source values
    /// leave the target as it was.
    /// </summary>
    public static void CopyFlagAndIndexIfSet(FlagAndIndexElement source, FlagAndIndexElement target) {
        if (source.a() != null && source.a().HasValueCore()) {
            target.a(BoolValue.a(source.a().a()));
        }
        if (source.b() != null && source.b().HasValueCore()) {
            target.a(UIntValue.a(source.b().a()));
        }
    }

    /// <summary>
    /// Appends an indexedColors child and then an mruColors child, each only if the matching model
    /// list is non-null.
    /// </summary>
    public static void WriteColors(Valrozo.Documents.Spreadsheets.Colors colors, ColorsContainer element) {
        if (colors.IndexedColors != null) {
            IndexedColorsElement indexedElement = new IndexedColorsElement();
            element.a(new XmlNode[] { indexedElement });
            WriteIndexedColors(colors.IndexedColors, indexedElement);
        }
        if (colors.MruColors != null) {
            MruColorsElement mruElement = new MruColorsElement();
            element.a(new XmlNode[] { mruElement });
            WriteMruColors(colors.MruColors, mruElement);
        }
    }

    /// <summary>
    /// Children other than indexedColors and mruColors are ignored, and a repeated child replaces
    /// the list built from the earlier one.
    /// </summary>
    public static void ReadColors(ColorsContainer element, Valrozo.Documents.Spreadsheets.Colors colors) {
        foreach (XmlNode child in element.ChildNodeArray()) {
            switch (child.ElementLocalName()) {
            case "indexedColors":
                colors.IndexedColors = new Valrozo.Documents.Spreadsheets.IndexedColors();
                ReadIndexedColors((IndexedColorsElement)child, colors.IndexedColors);
                break;
            case "mruColors":
                colors.MruColors = new Valrozo.Documents.Spreadsheets.MruColors();
                ReadMruColors((MruColorsElement)child, colors.MruColors);
                break;
            }
        }
    }

    /// <summary>
    /// Writes all cfvo children first and then all color children, each group in list order. Null
    /// or empty lists add nothing.
    /// </summary>
    public static void WriteColorScale(Valrozo.Documents.Spreadsheets.ColorScale scale, ColorScaleElement element) {
        if (scale.ConditionalFormatValueObjects != null && scale.ConditionalFormatValueObjects.Count > 0) {
            foreach (Valrozo.Documents.Spreadsheets.ConditionalFormatValueObject valueObject in scale.ConditionalFormatValueObjects) {
                ConditionalFormatValueElement valueElement = new ConditionalFormatValueElement();
                element.a(new XmlNode[] { valueElement });
                WriteValueObject(valueObject, valueElement);
            }
        }
        if (scale.Colors != null && scale.Colors.Count > 0) {
            foreach (Valrozo.Documents.Spreadsheets.Color color in scale.Colors) {
                ColorElement colorElement = new ColorElement();
                element.a(new XmlNode[] { colorElement });
                WriteColor(color, colorElement);
            }
        }
    }

    /// <summary>
    /// Adds to the scale's existing ConditionalFormatValueObjects and Colors lists, so both must
    /// already be non-null. Items keep their document order within each list.
    /// </summary>
    public static void ReadColorScale(ColorScaleElement element, Valrozo.Documents.Spreadsheets.ColorScale scale) {
        foreach (XmlNode child in element.ChildNodeArray()) {
            switch (child.ElementLocalName()) {
            case "cfvo":
                Valrozo.Documents.Spreadsheets.ConditionalFormatValueObject valueObject = new Valrozo.Documents.Spreadsheets.ConditionalFormatValueObject();
                ReadConditionalFormatValue((ConditionalFormatValueElement)child, valueObject);
                scale.ConditionalFormatValueObjects.Add(valueObject);
                break;
            case "color":
                Valrozo.Documents.Spreadsheets.Color color;
                // The color read here can be null if the element holds none of the recognised
                // forms, and it is added as it is.
                ReadColor((ColorElement)child, out color);
                scale.Colors.Add(color);
                break;
            }
        }
    }

    /// <summary>
    /// A color can set several values at once: a theme or index value from its subtype, the auto
    /// flag, an RGB value and a tint are each written independently.
    /// </summary>
    public static void WriteColorElement(Valrozo.Documents.Spreadsheets.Color color, ColorBase element) {
        Valrozo.Documents.Spreadsheets.ThemeColor themeColor = color as Valrozo.Documents.Spreadsheets.ThemeColor;
        if (themeColor != null) {
            element.b(UIntValue.a((uint)themeColor.ThemeIndex.Value));
        }
        Valrozo.Documents.Spreadsheets.IndexColor indexColor = color as Valrozo.Documents.Spreadsheets.IndexColor;
        if (indexColor != null) {
            element.a(UIntValue.a((uint)indexColor.ColorIndex.Value));
        }
        if (color.IsAuto) {
            element.a(BoolValue.a(true));
        }
        if (color.Value.HasValue) {
            // The ARGB value is written as at least eight uppercase hex digits, so a value of 255
            // becomes 000000FF.
            element.a(CellFormatElement.a(color.ToArgb().ToString("X8")));
        }
        if (color.Tint.HasValue) {
            element.a(DoubleValue2.a(color.Tint.Value));
        }
    }

    /// <summary>
    /// Picks one form in a fixed order and returns at the first match: auto, then indexed, then
    /// theme, then RGB. A tint is applied to every form except auto.
    /// </summary>
    public static void ReadColorElement(ColorBase element, out Valrozo.Documents.Spreadsheets.Color color) {
        color = null;
        // An auto flag set to true wins over any index, theme or RGB values on the same element,
        // and it returns the shared Color.Auto without a tint.
        if (element.g() != null && element.g().HasValueCore() && element.g().a()) {
            color = Valrozo.Documents.Spreadsheets.Color.Auto;
            return;
        }
        // An indexed color takes precedence over a theme color if both are present.
        if (element.b() != null && element.b().HasValueCore()) {
            Valrozo.Documents.Spreadsheets.IndexColor indexColor = new Valrozo.Documents.Spreadsheets.IndexColor();
            indexColor.ColorIndex = new System.Nullable<int>((int)element.b().a());
            color = indexColor;
            if (element.j() != null && element.j().HasValueCore()) {
                color.Tint = new System.Nullable<double>(element.j().a());
            }
            return;
        }
        if (element.c() != null && element.c().HasValueCore()) {
            Valrozo.Documents.Spreadsheets.ThemeColor themeColor = new Valrozo.Documents.Spreadsheets.ThemeColor();
            themeColor.ThemeIndex = new System.Nullable<int>((int)element.c().a());
            color = themeColor;
            if (element.j() != null && element.j().HasValueCore()) {
                color.Tint = new System.Nullable<double>(element.j().a());
            }
            return;
        }
        if (element.a() != null && element.a().HasValueCore()) {
            Valrozo.Documents.Spreadsheets.Color rgbColor = new Valrozo.Documents.Spreadsheets.Color();
            // The hex string is parsed as an int and then widened to long. For example, 000000FF
            // parses to 255.
            rgbColor.Value = new System.Nullable<long>((long)int.Parse(element.a().a(), NumberStyles.HexNumber));
            color = rgbColor;
            if (element.j() != null && element.j().HasValueCore()) {
                color.Tint = new System.Nullable<double>(element.j().a());
            }
        }
    }

    /// <summary>
    /// Copies only the properties that are set on the source. Unset source properties leave the
    /// target's existing values unchanged instead of clearing them.
    /// </summary>
    public static void CopyColumn(Valrozo.Documents.Spreadsheets.Column source, Valrozo.Documents.Spreadsheets.Column target) {
        if (source.BestFit.HasValue) {
            target.BestFit = new System.Nullable<bool>(source.BestFit.Value);
        }
        if (source.Collapsed.HasValue) {
            target.Collapsed = new System.Nullable<bool>(source.Collapsed.Value);
        }
        if (source.CustomWidth.HasValue) {
            target.CustomWidth = new System.Nullable<bool>(source.CustomWidth.Value);
        }
        if (source.Hidden.HasValue) {
            target.Hidden = new System.Nullable<bool>(source.Hidden.Value);
        }
        if (source.Max.HasValue) {
            target.Max = new System.Nullable<int>(source.Max.Value);
        }
        if (source.Min.HasValue) {
            target.Min = new System.Nullable<int>(source.Min.Value);
        }
        if (source.OutlineLevel.HasValue) {
            target.OutlineLevel = new System.Nullable<byte>(source.OutlineLevel.Value);
        }
        if (source.Phonetic.HasValue) {
            target.Phonetic = new System.Nullable<bool>(source.Phonetic.Value);
        }
        if (source.StyleIndex.HasValue) {
            target.StyleIndex = new System.Nullable<int>(source.StyleIndex.Value);
        }
        if (source.Width.HasValue) {
            target.Width = new System.Nullable<double>(source.Width.Value);
        }
    }
}
