/*
 * Converts between the spreadsheet object model and XML node trees for rich-text runs and their
 * fonts, shared strings, scenarios, selections, sheet entries, rows, sheet format and sheet
 * properties. Write methods fill a node the caller already made, creating each child node and
 * attaching it to its parent before passing it on to be filled. Read methods walk a node's
 * attributes, then its children matched by local name, and copy values into a model object;
 * unrecognised children are skipped. Most attributes are copied only when present with a value, so
 * absent ones leave the model's current values in place. Reading paths that can meet indexed
 * colours or row styles take a SpreadsheetExporter, and row writing calls back into an
 * ExcelWritingContext after each row and after the whole collection.
 */
using Selection2 = Valrozo.Documents.Spreadsheets.SheetSelection;
using System;
using System.Collections.Generic;
using Valrozo.Documents.Spreadsheets;

internal partial class SheetXmlConverter
{
    #region Shared Strings

    /// <summary>
    /// Walks the children of a rich-text node in document order. Each "r" element becomes a new
    /// RichTextRun, and a "t" element sets the plain Text. The run is added to to.Runs before it is
    /// filled, so it holds its position in the list. If several "t" elements occur, the last one
    /// wins; other elements are ignored.
    /// </summary>
    public static void ReadRichTextRuns(RichTextBase from, RichText to, SpreadsheetExporter exporter)
    {
        foreach (XmlNode element in from.ChildNodeArray())
        {
            switch (element.ElementLocalName())
            {
                case "r":
                    var richTextRun = new RichTextRun();
                    to.Runs.Add(richTextRun);
                    ReadRichTextRun((RichTextRunXml)element, richTextRun, exporter);
                    break;

                case "t":
                    string text;
                    ReadText((RichTextTextXml)element, out text);
                    to.Text = text;
                    break;
            }
        }
    }

    /// <summary>
    /// Writes one run as a properties node followed by an optional text node. The properties node
    /// is appended even when the run has no Font; WriteRunFont then returns at once and the node
    /// stays empty. The text node is added only for non-null Text, so a run with null Text has no
    /// text child.
    /// </summary>
    public static void WriteRichTextRun(RichTextRun from, RichTextRunXml to)
    {
        RunPropertiesNode runProperties = new RunPropertiesNode();
        to.a(new XmlNode[] { runProperties });
        WriteRunFont(from, runProperties);
        if (from.Text != null)
        {
            RichTextTextXml text = new RichTextTextXml();
            to.a(new XmlNode[] { text });
            WriteText(from.Text, text);
        }
    }

    /// <summary>
    /// Reads a run in whatever order its children appear: "rPr" fills the run's Font through
    /// ReadRunFont and "t" sets the run's Text. A "t" element without a value sets Text to null,
    /// overwriting any earlier text.
    /// </summary>
    public static void ReadRichTextRun(RichTextRunXml from, RichTextRun to, SpreadsheetExporter exporter)
    {
        foreach (XmlNode element in from.ChildNodeArray())
        {
            switch (element.ElementLocalName())
            {
                case "rPr":
                    ReadRunFont((RunPropertiesNode)element, to, exporter);
                    break;

                case "t":
                    string text = null;
                    ReadText((RichTextTextXml)element, out text);
                    to.Text = text;
                    break;
            }
        }
    }

    /// <summary>
    /// A null string leaves the node as it is, carrying no value.
    /// </summary>
    public static void WriteText(string from, ValueNode to)
    {
        if (from != null)
        {
            to.a(StringValue.a(from));
        }
    }

    /// <summary>
    /// The out value is cleared first so every path assigns it; it stays null when the node has no
    /// value object or that object reports no value.
    /// </summary>
    public static void ReadText(ValueNode from, out string to)
    {
        to = null;
        if (from.a() != null && from.a().HasValueCore())
        {
            to = from.a().a();
        }
    }

    /// <summary>
    /// Each font property that is set produces one child element, appended in the fixed order of
    /// the checks below, so reordering these blocks reorders the output elements. Null properties
    /// produce no element, and a null Font writes nothing at all.
    /// </summary>
    public static void WriteRunFont(RichTextRun from, RunPropertiesNode to)
    {
        if (from.Font == null)
        {
            return;
        }
        if (from.Font.Bold != null)
        {
            BoldElement bold = new BoldElement();
            to.a(new XmlNode[] { bold });
            WriteOptionalBool(from.Font.Bold, bold);
        }
        if (from.Font.Italic != null)
        {
            BoolAttributeTarget italic = new BoolAttributeTarget();
            to.a(new XmlNode[] { italic });
            WriteNullableBool(from.Font.Italic, italic);
        }
        if (from.Font.Strike != null)
        {
            BoolValueSetter strike = new BoolValueSetter();
            to.a(new XmlNode[] { strike });
            WriteNullableBool(from.Font.Strike, strike);
        }
        if (from.Font.Condense != null)
        {
            BooleanValueSink condense = new BooleanValueSink();
            to.a(new XmlNode[] { condense });
            WriteBooleanValue(from.Font.Condense, condense);
        }
        if (from.Font.Extend != null)
        {
            BooleanAttributeWriter extend = new BooleanAttributeWriter();
            to.a(new XmlNode[] { extend });
            WriteBooleanAttribute(from.Font.Extend, extend);
        }
        if (from.Font.Underline != null)
        {
            UnderlineElement underline = new UnderlineElement();
            to.a(new XmlNode[] { underline });
            WriteUnderline(from.Font.Underline, underline);
        }
        if (from.Font.Shadow != null)
        {
            ShadowElement shadow = new ShadowElement();
            to.a(new XmlNode[] { shadow });
            WriteShadowFlag(from.Font.Shadow, shadow);
        }
        if (from.Font.Outline != null)
        {
            BoolPropertyTarget outline = new BoolPropertyTarget();
            to.a(new XmlNode[] { outline });
            WriteNullableBoolFlag(from.Font.Outline, outline);
        }
        if (from.Font.VerticalTextAlignment != null)
        {
            VerticalAlignElement verticalTextAlignment = new VerticalAlignElement();
            to.a(new XmlNode[] { verticalTextAlignment });
            WriteVerticalAlignment(from.Font.VerticalTextAlignment, verticalTextAlignment);
        }
        if (from.Font.FontSize != null)
        {
            FontSizeElement fontSize = new FontSizeElement();
            to.a(new XmlNode[] { fontSize });
            WriteFontSize(from.Font.FontSize, fontSize);
        }
        if (from.Font.Color != null)
        {
            ColorElement color = new ColorElement();
            to.a(new XmlNode[] { color });
            WriteColor(from.Font.Color, color);
        }
        if (from.Font.FontName != null)
        {
            ValueNode fontName = new ValueNode();
            to.a(new XmlNode[] { fontName });
            WriteText(from.Font.FontName, fontName);
        }
        if (from.Font.FontFamilyNumbering != null)
        {
            FontFamilyNode fontFamily = new FontFamilyNode();
            to.a(new XmlNode[] { fontFamily });
            WriteIntegerValue(from.Font.FontFamilyNumbering, fontFamily);
        }
        if (from.Font.FontCharSet != null)
        {
            CharsetNode charset = new CharsetNode();
            to.a(new XmlNode[] { charset });
            WriteFontCharSet(from.Font.FontCharSet, charset);
        }
        if (from.Font.FontScheme != null)
        {
            FontSchemeElement scheme = new FontSchemeElement();
            to.a(new XmlNode[] { scheme });
            WriteFontScheme(from.Font.FontScheme, scheme);
        }
    }

    /// <summary>
    /// Fills to.Font from the children of a run-properties node; the Font object must already
    /// exist, since every case writes into it. Boolean-like elements share one rule: when the
    /// element's value accessor returns null, the element's presence alone means true, so a bare
    /// italic element gives Italic = true, while an element with an explicit value is converted
    /// through BoolValue.b. A later duplicate element overwrites an earlier one.
    /// </summary>
    public static void ReadRunFont(RunPropertiesNode from, RichTextRun to, SpreadsheetExporter exporter)
    {
        foreach (XmlNode element in from.ChildNodeArray())
        {
            switch (element.ElementLocalName())
            {
                case "sz":
                    double? fontSize;
                    ReadFontSize((FontSizeElement)element, out fontSize);
                    to.Font.FontSize = fontSize;
                    break;

                // The charset and family values are assigned straight from the conversion, without
                // the presence check used for the boolean elements.
                case "charset":
                    to.Font.FontCharSet = IntConverter.b(((CharsetNode)element).a());
                    break;

                case "scheme":
                    FontSchemeType? scheme;
                    ReadFontScheme((FontSchemeElement)element, out scheme);
                    to.Font.FontScheme = scheme;
                    break;

                // The value from ReadUnderline is then replaced: an element carrying a value is
                // cast to UnderlineType by its numeric value, and a bare element defaults to
                // Single.
                case "u":
                    UnderlineType? underline;
                    ReadUnderline((UnderlineElement)element, out underline);
                    to.Font.Underline = underline;
                    if (((UnderlineElement)element).a() != null)
                    {
                        to.Font.Underline = (UnderlineType)((UnderlineElement)element).a().a();
                        break;
                    }
                    to.Font.Underline = UnderlineType.Single;
                    break;

                case "extend":
                    if (((BooleanAttributeWriter)element).a() != null)
                    {
                        to.Font.Extend = BoolValue.b(((BooleanAttributeWriter)element).a());
                        break;
                    }
                    to.Font.Extend = true;
                    break;

                case "color":
                    Color color;
                    ReadColor((ColorElement)element, out color);
                    // Indexed colours are resolved through exporter.GetColor using the stored
                    // index, so the font keeps the looked-up colour rather than the index. Reading
                    // ColorIndex.Value throws if that nullable index is empty. Any other colour
                    // type is stored as read.
                    if (color is IndexColor)
                    {
                        to.Font.Color = exporter.GetColor(((IndexColor)color).ColorIndex.Value);
                        break;
                    }
                    to.Font.Color = color;
                    break;

                case "outline":
                    if (((BoolPropertyTarget)element).a() != null)
                    {
                        to.Font.Outline = BoolValue.b(((BoolPropertyTarget)element).a());
                        break;
                    }
                    to.Font.Outline = true;
                    break;

                case "i":
                    if (((BoolAttributeTarget)element).a() != null)
                    {
                        to.Font.Italic = BoolValue.b(((BoolAttributeTarget)element).a());
                        break;
                    }
                    to.Font.Italic = true;
                    break;

                case "strike":
                    if (((BoolValueSetter)element).a() != null)
                    {
                        to.Font.Strike = BoolValue.b(((BoolValueSetter)element).a());
                        break;
                    }
                    to.Font.Strike = true;
                    break;

                case "condense":
                    if (((BooleanValueSink)element).a() != null)
                    {
                        to.Font.Condense = BoolValue.b(((BooleanValueSink)element).a());
                        break;
                    }
                    to.Font.Condense = true;
                    break;

                case "vertAlign":
                {
                    VerticalAlignmentRunType? verticalAlignment;
                    ReadVerticalAlignment((VerticalAlignElement)element, out verticalAlignment);
                    to.Font.VerticalTextAlignment = verticalAlignment;
                    break;
                }

                case "shadow":
                    if (((ShadowElement)element).a() != null)
                    {
                        to.Font.Shadow = BoolValue.b(((ShadowElement)element).a());
                        break;
                    }
                    to.Font.Shadow = true;
                    break;

                case "family":
                    to.Font.FontFamilyNumbering = IntConverter.b(((FontFamilyNode)element).a());
                    break;

                case "b":
                    if (((BoldElement)element).a() != null)
                    {
                        to.Font.Bold = BoolValue.b(((BoldElement)element).a());
                        break;
                    }
                    to.Font.Bold = true;
                    break;

                case "rFont":
                    to.Font.FontName = StringValue.b(((ValueNode)element).a());
                    break;
            }
        }
    }

    /// <summary>
    /// A null charset passes null to the node rather than skipping the call, unlike most properties
    /// in this class.
    /// </summary>
    public static void WriteFontCharSet(int? from, CharsetNode to)
    {
        to.a(from.HasValue ? IntConverter.a(from.GetValueOrDefault()) : null);
    }

    public static void ReadFontCharSet(CharsetNode from, out int? to)
    {
        to = IntConverter.b(from.a());
    }

    #endregion

    #region ScenarioManager

    /// <summary>
    /// Copies each scenario field into the node only when it is set; the nullable Ordinal,
    /// IsVisible and IsLocked are skipped when empty. The Hyperlink becomes a FontProperties child
    /// filled by WriteFont, which ReadScenario reads back from an element named "inputCells".
    /// </summary>
    public static void WriteScenario(DataRow from, ScenarioNode to)
    {
        if (from.Key != null)
        {
            to.c(StringValue.a(from.Key));
        }
        uint? ordinal = from.Ordinal;
        if (ordinal.HasValue)
        {
            to.a(UIntValue.a(from.Ordinal.Value));
        }
        bool? isVisible = from.IsVisible;
        if (isVisible.HasValue)
        {
            to.a(BoolValue.a(from.IsVisible.Value));
        }
        bool? isLocked = from.IsLocked;
        if (isLocked.HasValue)
        {
            to.b(BoolValue.a(from.IsLocked.Value));
        }
        if (from.Label != null)
        {
            to.b(StringValue.a(from.Label));
        }
        if (from.Description != null)
        {
            to.a(StringValue.a(from.Description));
        }
        if (from.Hyperlink != null)
        {
            FontProperties inputCells = new FontProperties();
            to.a(new XmlNode[] { inputCells });
            WriteFont(from.Hyperlink, inputCells);
        }
    }

    /// <summary>
    /// Attributes are copied only when present and carrying a value, so missing ones leave to's
    /// existing values in place. Each "inputCells" child replaces to.Hyperlink with a freshly read
    /// HyperlinkInfo, so with several such children only the last survives.
    /// </summary>
    public static void ReadScenario(ScenarioNode from, DataRow to)
    {
        if (from.g() != null && from.g().HasValueCore())
        {
            to.Key = from.g().a();
        }
        if (from.a() != null && from.a().HasValueCore())
        {
            to.Ordinal = from.a().a();
        }
        if (from.c() != null && from.c().HasValueCore())
        {
            to.IsVisible = from.c().a();
        }
        if (from.b() != null && from.b().HasValueCore())
        {
            to.IsLocked = from.b().a();
        }
        if (from.j() != null && from.j().HasValueCore())
        {
            to.Label = from.j().a();
        }
        if (from.n() != null && from.n().HasValueCore())
        {
            to.Description = from.n().a();
        }
        foreach (XmlNode item in from.ChildNodeArray())
        {
            string localName;
            if ((localName = item.ElementLocalName()) != null && localName == "inputCells")
            {
                to.Hyperlink = new HyperlinkInfo();
                ReadFont((FontProperties)item, to.Hyperlink);
            }
        }
    }

    /// <summary>
    /// Header row, header names and footer row are written before the scenarios themselves, and
    /// null scenarios are skipped. The header list element is created only for a non-empty list, so
    /// an empty Headers list and a null one both produce no header element.
    /// </summary>
    public static void WriteScenarios(DataTable2 from, ScenariosElement to)
    {
        uint? headerRow = from.HeaderRow;
        if (headerRow.HasValue)
        {
            to.b(UIntValue.a(from.HeaderRow.Value));
        }
        if (from.Headers != null && from.Headers.Count > 0)
        {
            to.a(new ElementList<StringValue>());
            foreach (string item in from.Headers)
            {
                to.a().a().Add(new StringValue(item));
            }
        }
        uint? footerRow = from.FooterRow;
        if (footerRow.HasValue)
        {
            to.a(UIntValue.a(from.FooterRow.Value));
        }
        foreach (DataRow scenario in from)
        {
            if (scenario != null)
            {
                ScenarioNode scenarioNode = new ScenarioNode();
                to.a(new XmlNode[] { scenarioNode });
                WriteScenario(scenario, scenarioNode);
            }
        }
    }

    /// <summary>
    /// Reads header and footer rows, then header names, then each "scenario" child in document
    /// order. Headers is assigned only when the list has at least one entry, so an empty Headers
    /// list written and read back comes back as null. Scenarios are appended to whatever rows to
    /// already holds.
    /// </summary>
    public static void ReadScenarios(ScenariosElement from, DataTable2 to)
    {
        if (from.b() != null && from.b().HasValueCore())
        {
            to.HeaderRow = from.b().a();
        }
        if (from.c() != null && from.c().HasValueCore())
        {
            to.FooterRow = from.c().a();
        }
        if (from.a() != null && from.a().a().Count > 0)
        {
            to.Headers = new List<string>();
            foreach (StringValue header in from.a().a())
            {
                to.Headers.Add(header.a());
            }
        }
        foreach (XmlNode item in from.ChildNodeArray())
        {
            string localName;
            if ((localName = item.ElementLocalName()) != null && localName == "scenario")
            {
                DataRow scenario = new DataRow();
                ReadScenario((ScenarioNode)item, scenario);
                to.Add(scenario);
            }
        }
    }

    #endregion

    #region SheetView

    /// <summary>
    /// Only values that are set reach the node, and an empty string list writes no list element.
    /// The pane is converted by casting PaneType to CornerPosition2, which maps by underlying
    /// numeric value, so the two enums must keep matching values; ReadSheetView casts back the same
    /// way.
    /// </summary>
    public static void WriteSheetView(Selection2 from, SelectionElement to)
    {
        if (from.d() != null)
        {
            to.a(StringValue.a(from.d()));
        }
        uint? activeCellId = from.c();
        if (activeCellId.HasValue)
        {
            to.a(UIntValue.a(from.c().Value));
        }
        PaneType? paneType = from.a();
        if (paneType.HasValue)
        {
            to.a(EnumConverter<CornerPosition2>.b((CornerPosition2)from.a().Value));
        }
        if (from.b() != null && from.b().Count > 0)
        {
            to.a(new ElementList<StringValue>());
            foreach (string item in from.b())
            {
                to.g().a().Add(new StringValue(item));
            }
        }
    }

    /// <summary>
    /// Each attribute is copied only when present with a value. The string list is replaced by a
    /// new one only when the node holds at least one entry, so an empty list element leaves the
    /// current list as it is.
    /// </summary>
    public static void ReadSheetView(SelectionElement from, Selection2 to)
    {
        if (from.b() != null && from.b().HasValueCore())
        {
            to.a(from.b().a());
        }
        if (from.c() != null && from.c().HasValueCore())
        {
            to.a(from.c().a());
        }
        if (from.a() != null && from.a().HasValueCore())
        {
            to.a((PaneType)from.a().a());
        }
        if (from.g() != null && from.g().a().Count > 0)
        {
            to.a(new List<string>());
            foreach (StringValue item in from.g().a())
            {
                to.b().Add(item.a());
            }
        }
    }

    /// <summary>
    /// A null flag passes null to the element rather than skipping the call.
    /// </summary>
    public static void WriteShadowFlag(bool? from, ShadowElement to)
    {
        to.a(from.HasValue ? BoolValue.a(from.GetValueOrDefault()) : null);
    }

    #endregion

    #region SharedStringTable

    public static void WriteRichTextPart(SharedStringItem from, SharedStringElement to)
    {
        WriteRichText(from, to);
    }

    /// <summary>
    /// The element and item are handed to the generic rich-text reader, so an entry's runs and
    /// plain text are read exactly as in ReadRichTextRuns, including the exporter's colour lookup.
    /// </summary>
    public static void ReadRichTextPart(SharedStringElement from, SharedStringItem to, SpreadsheetExporter exporter)
    {
        ReadRichTextRuns(from, to, exporter);
    }

    /// <summary>
    /// The count attribute is always written from the list size, while the unique count is written
    /// only when set. Each non-null item then becomes one element, in list order.
    /// </summary>
    public static void WriteSharedStrings(SharedStringList from, SharedStringTableNode to)
    {
        to.a(UIntValue.a((uint)from.Count));
        uint? uniqueCount = from.b();
        if (uniqueCount.HasValue)
        {
            to.b(UIntValue.a(from.b().Value));
        }
        foreach (SharedStringItem item in from)
        {
            if (item != null)
            {
                SharedStringElement element = new SharedStringElement();
                to.a(new XmlNode[] { element });
                WriteRichTextPart(item, element);
            }
        }
    }

    /// <summary>
    /// The attribute is copied into the list when present, then every "si" child becomes a new
    /// SharedStringItem appended in document order, so item positions follow element order. Other
    /// children are ignored, and items are appended after any the list already holds.
    /// </summary>
    public static void ReadSharedStrings(SharedStringTableNode from, SharedStringList to, SpreadsheetExporter exporter)
    {
        if (from.c() != null && from.c().HasValueCore())
        {
            to.a(from.c().a());
        }
        foreach (XmlNode item in from.ChildNodeArray())
        {
            string localName;
            if ((localName = item.ElementLocalName()) != null && localName == "si")
            {
                SharedStringItem sharedStringItem = new SharedStringItem();
                ReadRichTextPart((SharedStringElement)item, sharedStringItem, exporter);
                to.Add(sharedStringItem);
            }
        }
    }

    #endregion

    #region Sheets

    /// <summary>
    /// Each value is copied only when set. The state is converted by casting SheetStateType to
    /// Visibility2 by numeric value, and ReadSheetInfo casts back, so the two enums must keep
    /// matching values.
    /// </summary>
    public static void WriteSheetInfo(SheetElement from, SheetsElement to)
    {
        if (from.b() != null)
        {
            to.a(StringValue.a(from.b()));
        }
        if (from.c() != null)
        {
            to.b(StringValue.a(from.c()));
        }
        uint? sheetId = from.d();
        if (sheetId.HasValue)
        {
            to.a(UIntValue.a(from.d().Value));
        }
        SheetStateType? sheetStateType = from.a();
        if (sheetStateType.HasValue)
        {
            to.a(EnumConverter<Visibility2>.b((Visibility2)from.a().Value));
        }
    }

    /// <summary>
    /// Attributes present with a value are copied; absent ones leave the sheet entry unchanged.
    /// </summary>
    public static void ReadSheetInfo(SheetsElement from, SheetElement to)
    {
        if (from.c() != null && from.c().HasValueCore())
        {
            to.a(from.c().a());
        }
        if (from.g() != null && from.g().HasValueCore())
        {
            to.b(from.g().a());
        }
        if (from.b() != null && from.b().HasValueCore())
        {
            to.a(from.b().a());
        }
        if (from.a() != null && from.a().HasValueCore())
        {
            to.a((SheetStateType)from.a().a());
        }
    }

    /// <summary>
    /// Only a set flag is written; null leaves the node without it.
    /// </summary>
    public static void WriteBoolFlag(BoolAttributeModel from, BoolAttributeNode to)
    {
        bool? flag = from.a();
        if (flag.HasValue)
        {
            to.a(BoolValue.a(from.a().Value));
        }
    }

    public static void ReadBoolFlag(BoolAttributeNode from, BoolAttributeModel to)
    {
        if (from.a() != null && from.a().HasValueCore())
        {
            to.a(from.a().a());
        }
    }

    /// <summary>
    /// For each non-null row, a row node is appended before WriteRow fills it, and then the
    /// context's own WriteRow runs for the same row and node, so it sees the node after the
    /// converter has filled it. After the loop the context's WriteSheetProperties receives the
    /// whole collection and the rows node, and a collection with no rows still reaches that call.
    /// </summary>
    public static void WriteRows(SheetDataCollection from, RowsNode to, ExcelWritingContext context)
    {
        foreach (Row row in from.a())
        {
            if (row != null)
            {
                RowContext rowNode = new RowContext();
                to.a(new XmlNode[] { rowNode });
                WriteRow(row, rowNode, context);
                context.WriteRow(row, rowNode);
            }
        }
        context.WriteSheetProperties(from, to);
    }

    /// <summary>
    /// Each "row" child becomes a new Row whose Parent is set to the collection before ReadRow
    /// runs. Rows are added in document order, and only after a row is in the collection does the
    /// exporter apply its style from the raw node.
    /// </summary>
    public static void ReadRows(RowsNode from, SheetDataCollection to, SpreadsheetExporter exporter)
    {
        foreach (XmlNode item in from.ChildNodeArray())
        {
            string localName;
            if ((localName = item.ElementLocalName()) != null && localName == "row")
            {
                Row row = new Row();
                row.Parent = to;
                ReadRow((RowContext)item, row, exporter);
                to.a().Add(row);
                exporter.ApplyRowStyle((RowContext)item, row);
            }
        }
    }

    /// <summary>
    /// Each property that is set becomes one attribute. BaseColumnWidth is an int cast to uint; in
    /// an unchecked context a negative value such as -1 is written as 4294967295, and
    /// ReadSheetFormat's cast back to int turns that into -1 again.
    /// </summary>
    public static void WriteSheetFormat(Worksheet from, SheetFormatNode to)
    {
        if (from.BaseColumnWidth.HasValue)
        {
            to.a(UIntValue.a((uint)from.BaseColumnWidth.Value));
        }
        bool? customHeight = from.CustomHeight;
        if (customHeight.HasValue)
        {
            to.a(BoolValue.a(from.CustomHeight.Value));
        }
        double? defaultColumnWidth = from.DefaultColumnWidth;
        if (defaultColumnWidth.HasValue)
        {
            to.b(DoubleValue2.a(from.DefaultColumnWidth.Value));
        }
        double? defaultRowHeight = from.DefaultRowHeight;
        if (defaultRowHeight.HasValue)
        {
            to.a(DoubleValue2.a(from.DefaultRowHeight.Value));
        }
        double? dyDescent = from.DyDescent;
        if (dyDescent.HasValue)
        {
            to.c(DoubleValue2.a(from.DyDescent.Value));
        }
        if (from.OutlineLevelColumn.HasValue)
        {
            to.a(ByteValue.a(from.OutlineLevelColumn.Value));
        }
        if (from.OutlineLevelRow.HasValue)
        {
            to.b(ByteValue.a(from.OutlineLevelRow.Value));
        }
        if (from.ThickBottom.HasValue)
        {
            to.b(BoolValue.a(from.ThickBottom.Value));
        }
        if (from.ThickTop.HasValue)
        {
            to.d(BoolValue.a(from.ThickTop.Value));
        }
        if (from.ZeroHeight.HasValue)
        {
            to.c(BoolValue.a(from.ZeroHeight.Value));
        }
    }

    /// <summary>
    /// Reads the attributes present with a value; absent ones keep the worksheet's current values.
    /// </summary>
    public static void ReadSheetFormat(SheetFormatNode from, Worksheet to)
    {
        if (from.j() != null && from.j().HasValueCore())
        {
            to.BaseColumnWidth = (int)from.j().a();
        }
        if (from.r() != null && from.r().HasValueCore())
        {
            to.CustomHeight = from.r().a();
        }
        if (from.c() != null && from.c().HasValueCore())
        {
            to.DefaultColumnWidth = from.c().a();
        }
        if (from.a() != null && from.a().HasValueCore())
        {
            to.DefaultRowHeight = from.a().a();
        }
        if (from.o() != null && from.o().HasValueCore())
        {
            to.DyDescent = from.o().a();
        }
        if (from.b() != null && from.b().HasValueCore())
        {
            to.ThickBottom = from.b().a();
        }
        if (from.g() != null && from.g().HasValueCore())
        {
            to.ThickTop = from.g().a();
        }
        if (from.p() != null && from.p().HasValueCore())
        {
            to.ZeroHeight = from.p().a();
        }
    }

    /// <summary>
    /// String and boolean attributes are written when set, then the tab colour and outline
    /// properties become child nodes. The page setup child is written only when AutoPageBreaks or
    /// FitToPage has a value: with AutoPageBreaks null and FitToPage true a node is still made,
    /// ShowGridLines receiving null and ShowHeadings true. When both are null the method returns
    /// early, so any step added after that check would be skipped in that case.
    /// </summary>
    public static void WriteSheetProperties(Worksheet from, SheetPropertiesNode to)
    {
        if (from.CodeName != null)
        {
            to.b(StringValue.a(from.CodeName));
        }
        bool? enableFormatConditionsCalculation = from.EnableFormatConditionsCalculation;
        if (enableFormatConditionsCalculation.HasValue)
        {
            to.e(BoolValue.a(from.EnableFormatConditionsCalculation.Value));
        }
        bool? filterMode = from.FilterMode;
        if (filterMode.HasValue)
        {
            to.b(BoolValue.a(from.FilterMode.Value));
        }
        bool? published = from.Published;
        if (published.HasValue)
        {
            to.c(BoolValue.a(from.Published.Value));
        }
        bool? syncHorizontal = from.SyncHorizontal;
        if (syncHorizontal.HasValue)
        {
            to.f(BoolValue.a(from.SyncHorizontal.Value));
        }
        if (from.SyncReference != null)
        {
            to.a(StringValue.a(from.SyncReference));
        }
        bool? syncVertical = from.SyncVertical;
        if (syncVertical.HasValue)
        {
            to.d(BoolValue.a(from.SyncVertical.Value));
        }
        bool? transitionEntry = from.TransitionEntry;
        if (transitionEntry.HasValue)
        {
            to.g(BoolValue.a(from.TransitionEntry.Value));
        }
        bool? transitionEvaluation = from.TransitionEvaluation;
        if (transitionEvaluation.HasValue)
        {
            to.a(BoolValue.a(from.TransitionEvaluation.Value));
        }
        if (from.TabColor != null)
        {
            TabColorNode color = new TabColorNode();
            to.a(new XmlNode[] { color });
            WriteColorElement(from.TabColor, color);
        }
        if (from.OutlineProperties != null)
        {
            OutlinePropertiesNode outlinePr = new OutlinePropertiesNode();
            to.a(new XmlNode[] { outlinePr });
            WriteOutlinePr(from.OutlineProperties, outlinePr);
        }
        bool? autoPageBreaks = from.AutoPageBreaks;
        if (!autoPageBreaks.HasValue)
        {
            bool? fitToPage = from.FitToPage;
            if (!fitToPage.HasValue)
            {
                return;
            }
        }
        // The two nullable flags travel through a ViewOptions object, AutoPageBreaks into
        // ShowGridLines and FitToPage into ShowHeadings, before WriteSheetToggles fills the node.
        ViewOptions viewOptions = new ViewOptions();
        viewOptions.ShowGridLines(from.AutoPageBreaks);
        viewOptions.ShowHeadings(from.FitToPage);
        PageSetupNode pageSetupNode = new PageSetupNode();
        to.a(new XmlNode[] { pageSetupNode });
        WriteSheetToggles(viewOptions, pageSetupNode);
    }

    /// <summary>
    /// Attributes are copied when present with a value. Of the children only outlinePr and tabColor
    /// are read; each replaces the property with a fresh object before filling it, so a later
    /// duplicate replaces the earlier one.
    /// </summary>
    public static void ReadSheetProperties(SheetPropertiesNode from, Worksheet to)
    {
        if (from.q() != null && from.q().HasValueCore())
        {
            to.CodeName = from.q().a();
        }
        if (from.r() != null && from.r().HasValueCore())
        {
            to.EnableFormatConditionsCalculation = from.r().a();
        }
        if (from.n() != null && from.n().HasValueCore())
        {
            to.FilterMode = from.n().a();
        }
        if (from.c() != null && from.c().HasValueCore())
        {
            to.Published = from.c().a();
        }
        if (from.b() != null && from.b().HasValueCore())
        {
            to.SyncHorizontal = from.b().a();
        }
        if (from.p() != null && from.p().HasValueCore())
        {
            to.SyncReference = from.p().a();
        }
        if (from.t() != null && from.t().HasValueCore())
        {
            to.SyncVertical = from.t().a();
        }
        if (from.g() != null && from.g().HasValueCore())
        {
            to.TransitionEntry = from.g().a();
        }
        if (from.o() != null && from.o().HasValueCore())
        {
            to.TransitionEvaluation = from.o().a();
        }
        foreach (XmlNode item in from.ChildNodeArray())
        {
            string localName;
            if ((localName = item.ElementLocalName()) != null)
            {
                switch (localName)
                {
                    case "outlinePr":
                        to.OutlineProperties = new BorderSides();
                        ReadOutlinePr((OutlinePropertiesNode)item, to.OutlineProperties);
                        break;
                    case "tabColor":
                        to.TabColor = new Valrozo.Documents.Spreadsheets.Color();
                        ReadColorElement((TabColorNode)item, to.TabColor);
                        break;
                }
            }
        }
    }

    #endregion
}
