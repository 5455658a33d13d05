/*
 * Builds a spreadsheet model from a workbook read through WorkbookPart, which is opened from a
 * path (with or without a password) or from a stream. CreateDocument and ConvertDocument both go
 * through ReadSpreadSheet. It makes one SpreadsheetStyleMapper that holds the reader and the
 * target document and passes it to every later step. Styles are read first, so the mapper's font
 * and format index maps are filled before columns, cells and rich text look them up. Custom
 * workbook views come next, then each sheet is rebuilt in a fixed order, and defined names and the
 * colour palette are read last.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Valrozo.Documents.Drawing;
using Valrozo.Documents.Spreadsheets;
using PatternFill = Valrozo.Documents.Spreadsheets.PatternFill;

	#region SpreadsheetConverter
    /// <summary>
    /// Keeps one WorkbookPart for its whole life. Each call to CreateDocument or ConvertDocument
    /// builds a new mapper, so several documents can be filled from the same converter.
    /// </summary>
    internal class SpreadsheetConverter : IDisposable
    {
        /// <summary>
        /// Set only by the constructors, through the private Reader setter; every read step gets
        /// its data from here.
        /// </summary>
        private WorkbookPart reader = null;
        private int mode = 0;
        internal WorkbookPart Reader
        {
            get
            {
                return this.reader;
            }
            private set
            {
                this.reader = value;
            }
        }
        /// <summary>
        /// Opens the workbook from a path and passes null as the password argument to WorkbookPart.
        /// </summary>
        public SpreadsheetConverter(string FileName)
        {
            this.Reader = new WorkbookPart(FileName, null);
        }
        /// <summary>
        /// Same as the path constructor, except that the given password is passed on to
        /// WorkbookPart.
        /// </summary>
        public SpreadsheetConverter(string FileName, string password)
        {
            this.Reader = new WorkbookPart(FileName, password);
        }
        /// <summary>
        /// Reads the workbook from an already open stream through the one-argument WorkbookPart
        /// constructor.
        /// </summary>
        public SpreadsheetConverter(Stream stream)
        {
            this.Reader = new WorkbookPart(stream);
        }
        /// <summary>
        /// Starts from a new document made with FormatNewType.Excel97To2003 and fills it with
        /// everything read from the workbook.
        /// </summary>
        public SpreadsheetDocument CreateDocument()
        {
            SpreadsheetDocument document = new SpreadsheetDocument(FormatNewType.Excel97To2003);
            return this.ReadSpreadSheet(document);
        }
        /// <summary>
        /// Fills a document supplied by the caller and returns that same instance. Worksheets,
        /// fonts, number formats, cell formats, styles and defined names are added after what the
        /// document already holds. Fills are cleared and rebuilt first, and a non-empty palette
        /// replaces the colour set.
        /// </summary>
        public SpreadsheetDocument ConvertDocument(SpreadsheetDocument document)
        {
            return this.ReadSpreadSheet(document);
        }
        private SpreadsheetDocument ReadSpreadSheet(SpreadsheetDocument document)
        {
            // A new mapper is made for every call and handed to all steps below, carrying the
            // reader and the target document together with the index maps that ReadStyles fills.
            SpreadsheetStyleMapper context = new SpreadsheetStyleMapper();
            context.CellContext = this.Reader;
            context.Document = document;
            SpreadsheetStyleMapper helper2 = context;
            // The two workbook passes run before ReadWorkbookDocument, which reads styles and then
            // the sheets that depend on them.
            this.ReadWorkbookGlobals(this.Reader, document.Workbook, helper2);
            this.ReadWorkbook(this.Reader, document.Workbook, helper2);
            this.ReadWorkbookDocument(this.Reader, document, helper2);
            return document;
        }
        /// <summary>
        /// Turns a defined name's formula into reference text. Only the first token is examined,
        /// and only when it is an ExternalReference3DToken. Any other formula, an empty token list
        /// or a missing formula returns an empty string, and ReadWorkbookDocument then skips the
        /// name.
        /// </summary>
        private string GetDefinedNameReference(NameEntry record, SpreadsheetStyleMapper readerHelper)
        {
            string str = string.Empty;
            EntryListRecord2 resultFormula = record.GetResultFormula();
            if ((resultFormula != null) && (resultFormula.Entries != null))
            {
                List<Token2> tokens = resultFormula.Entries;
                if (tokens.Count > 0)
                {
                    Token2 token = tokens[0];
                    if (token is ExternalReference3DToken)
                    {
                        try
                        {
                            ExternalReference3DToken area = (ExternalReference3DToken) token;
                            // The token's sheet index is resolved to a name through the binary
                            // document. An empty or null name gives a bare cell reference below,
                            // with no sheet prefix.
                            BinaryDocument book = readerHelper.CellContext.GetDocument();
                            ushort? externSheetBookInx = area.SheetIndex.GetValue();
                            string str2 = book.ResolveName(externSheetBookInx.Value);
                            ushort? nullable2 = area.Column.GetValue();
                            ushort num = nullable2.Value;
                            ushort? rowIndex = area.Row.GetValue();
                            // The stored row is zero-based, so one is added before it becomes
                            // text: a stored row of 4 gives "5". A missing row leaves the nullable
                            // empty, and its ToString gives an empty string.
                            int? nullable3 = rowIndex.HasValue ? new int?(rowIndex.GetValueOrDefault() + 1) : null;
                            string str3 = nullable3.ToString();
                            byte? columnRelative = area.ColumnRelative.GetValue();
                            // A relative flag counts only when it is present and above zero. A
                            // missing flag is passed to ConvertToCell as false, the same as zero.
                            bool flag = (columnRelative.GetValueOrDefault() > 0) && columnRelative.HasValue;
                            byte? rowRelative = area.RowRelative.GetValue();
                            string str4 = CellAddress.ConvertToCell((int) num, str3, flag, (rowRelative.GetValueOrDefault() > 0) && rowRelative.HasValue);
                            if (string.IsNullOrEmpty(str2))
                            {
                                str = str4;
                            }
                            else
                            {
                                // A named sheet is wrapped in single quotes and joined with '!',
                                // so a sheet named Data gives 'Data'! followed by the cell text.
                                str = string.Format("'{0}'!{1}", str2, str4);
                            }
                        }
                        catch (Exception)
                        {
                            // Any exception while the token is decoded, such as reading .Value on
                            // a missing part, turns the whole reference into #REF!. That text is
                            // not empty, so the caller still keeps the name.
                            str = "#REF!";
                        }
                    }
                }
            }
            return str;
        }
        /// <summary>
        /// Reads styles first, then custom workbook views, then one worksheet per sheet, then
        /// defined names, then the palette. Styles must come first because ReadWorksheet maps
        /// column and cell style indices through the mapper that ReadStyles fills.
        /// </summary>
        private void ReadWorkbookDocument(WorkbookPart reader, SpreadsheetDocument document, SpreadsheetStyleMapper readerHelper)
        {
            this.ReadStyles(reader, document, readerHelper);
            // Each custom view record becomes one ObjectOptions added to the workbook list. The
            // list is created only when it is null, so entries already in a supplied document are
            // kept.
            if ((reader.GetDocument().Directory.GetCustomViews() != null) && (reader.GetDocument().Directory.GetCustomViews().Count > 0))
            {
                if (document.Workbook.CustomWorkbookViews == null)
                {
                    document.Workbook.CustomWorkbookViews = new ObjectOptionsList();
                }
                foreach (BiffRecord record in reader.GetDocument().Directory.GetCustomViews())
                {
                    ObjectOptions item = new ObjectOptions();
                    SpreadsheetStyleMapper2.WriteSheetMetadata(record, item, readerHelper);
                    document.Workbook.CustomWorkbookViews.Add(item);
                }
            }
            for (int i = 0; i < reader.GetSheets().Count; i++)
            {
                // The worksheet is added to the workbook before it is read, because ReadWorksheet
                // reaches the stylesheet through worksheet.Workbook.
                Worksheet worksheet = new Worksheet();
                document.Workbook.Worksheets.Add(worksheet);
                this.ReadWorksheet(reader.GetSheets()[i], worksheet, readerHelper);
                // Tab state is read only when the tab list has an entry at this sheet's position.
                // Values 0 to 2 are cast straight to SheetStateType; a missing state or any other
                // value leaves State unset.
                if (reader.GetDocument().Directory.GetTabs().GetCount() > i)
                {
                    byte? state = reader.GetDocument().Directory.GetTabs().GetTab(i).GetState();
                    int? nullable = state.HasValue ? new int?((int) state.GetValueOrDefault()) : null;
                    if ((nullable.HasValue && (state.Value >= 0)) && (state.Value <= 2))
                    {
                        worksheet.State = new SheetStateType?((SheetStateType) state.Value);
                    }
                }
            }
            // A name is dropped when its name or its reference text is empty.
            foreach (NameEntry record2 in reader.GetDocument().Directory.GetDefinedNames())
            {
                string name = record2.GetName();
                string reference = this.GetDefinedNameReference(record2, readerHelper);
                if (!(string.IsNullOrEmpty(name) || string.IsNullOrEmpty(reference)))
                {
                    ushort? nullable2 = record2.GetSheetIndex();
                    DefinedName name3 = new DefinedName();
                    name3.Name = name;
                    name3.Reference = reference;
                    DefinedName item = name3;
                    ushort? nullable3 = nullable2;
                    // A sheet index above zero is one-based, so 3 becomes LocalSheetId 2. A zero
                    // or missing index leaves LocalSheetId unset and makes the name workbook-wide.
                    if ((nullable3.GetValueOrDefault() > 0) && nullable3.HasValue)
                    {
                        item.LocalSheetId = new int?(nullable2.Value - 1);
                    }
                    document.Workbook.DefinedNames.Add(item);
                }
            }
            // A palette with at least one colour replaces the stylesheet's colours with a new
            // Colors holding an empty IndexedColors. Entries are added in record order, so palette
            // entry n ends up at list position n.
            if (reader.GetDocument().Directory.GetColourPaletteRecord() != null)
            {
                List<ColorValue> colours = reader.GetDocument().Directory.GetColourPaletteRecord().GetColours();
                if ((colours != null) && (colours.Count > 0))
                {
                    Stylesheet2 stylesheeet = document.Workbook.StyleSheeet;
                    Colors colors = new Colors();
                    colors.IndexedColors = new IndexedColors();
                    stylesheeet.SetColors(colors);
                    foreach (ColorValue record4 in colours)
                    {
                        // Each channel is read through .Value in blue, green, red order and passed
                        // to RgbColor in that same order. A missing channel throws here.
                        byte? blue = record4.Blue.GetValue();
                        byte num2 = blue.Value;
                        blue = record4.Green.GetValue();
                        byte num3 = blue.Value;
                        blue = record4.Red.GetValue();
                        RgbColor color = new RgbColor(num2, num3, blue.Value);
                        document.Workbook.StyleSheeet.GetColors().IndexedColors.Add(color);
                    }
                }
            }
        }
        /// <summary>
        /// Clears the fills and rebuilds them as exactly two entries, None at position 0 and
        /// Gray125 at position 1. It then adds fonts, number formats, cell formats and named cell
        /// styles, and records in the mapper where each file font and format landed in the model's
        /// lists.
        /// </summary>
        private void ReadStyles(WorkbookPart reader, SpreadsheetDocument document, SpreadsheetStyleMapper readerHelper)
        {
            document.Workbook.StyleSheeet.ClearFills();
            Fills fills = document.Workbook.StyleSheeet.GetFills();
            Fill item = new Fill();
            Fill fill2 = item;
            PatternFill fill3 = new PatternFill();
            fill3.PatternType = new PatternType?(PatternType.None);
            fill2.PatternFill = fill3;
            fills.Add(item);
            Fills fillss = document.Workbook.StyleSheeet.GetFills();
            Fill fill4 = new Fill();
            Fill fill5 = fill4;
            PatternFill fill6 = new PatternFill();
            fill6.PatternType = new PatternType?(PatternType.Gray125);
            fill5.PatternFill = fill6;
            fillss.Add(fill4);
            // For example, if the document already holds 3 fonts, file font 0 is stored at model
            // position 3, and FormatMap records 0 -> 3.
            for (int i = 0; i < reader.GetDocument().Directory.GetFontRecords().GetItems().Count; i++)
            {
                Valrozo.Documents.Spreadsheets.Font font = new Valrozo.Documents.Spreadsheets.Font();
                FontPart record = reader.GetDocument().Directory.GetFontRecords().GetItem(i);
                SpreadsheetStyleMapper2.ReadFont(record, font, readerHelper);
                document.Workbook.StyleSheeet.GetFonts().Add(font);
                readerHelper.FormatMap.Add(i, document.Workbook.StyleSheeet.GetFonts().Count - 1);
            }
            // Number formats are added in file order, and no index map is kept for them.
            foreach (NumberFormatRecord2 record2 in reader.GetDocument().Directory.GetFormatRecords())
            {
                NumberingFormat format = new NumberingFormat();
                SpreadsheetStyleMapper2.ReadNumberingFormat(record2, format);
                document.Workbook.StyleSheeet.GetNumberingFormats().Add(format);
            }
            // Each file format at position j goes into exactly one list. Style formats go to
            // CellStyleFormats and are recorded in FillMap; all others go to CellFormats and are
            // recorded in StyleMap. With both lists empty and entries 0 and 1 marked as styles,
            // entry 2 maps to CellFormats position 0.
            for (int j = 0; j < reader.GetDocument().Directory.GetCellFormats().GetItems().Count; j++)
            {
                CellFormatPart record3 = reader.GetDocument().Directory.GetCellFormats().GetItems()[j];
                Valrozo.Documents.Spreadsheets.CellFormat format2 = new Valrozo.Documents.Spreadsheets.CellFormat(1);
                SpreadsheetStyleMapper2.ReadCellFormat(record3, format2, readerHelper);
                // The font id read is a position in the file's font list; FormatMap gives the
                // font's position in the model's list, which keeps the fonts it held first.
                int fontIndex;
                if (format2.FontId.HasValue && readerHelper.FormatMap.TryGetValue(format2.FontId.Value, out fontIndex))
                {
                    format2.FontId = new int?(fontIndex);
                }
                // The branch depends only on IsCellStyle, so the two maps never share a key j.
                if (record3.IsCellStyle())
                {
                    document.Workbook.StyleSheeet.CellStyleFormats.Add(format2);
                    readerHelper.FillMap.Add(j, document.Workbook.StyleSheeet.CellStyleFormats.Count - 1);
                }
                else
                {
                    document.Workbook.StyleSheeet.CellFormats.Add(format2);
                    readerHelper.StyleMap.Add(j, document.Workbook.StyleSheeet.CellFormats.Count - 1);
                }
                // Every format, in either list, is linked to the workbook stylesheet and set as
                // its own prototype once it has been placed.
                format2.Stylesheet = document.Workbook.StyleSheeet;
                format2.Prototype = format2;
            }
            // Named cell styles are added in record order, with no index map.
            foreach (CellStylePart record4 in reader.GetDocument().Directory.GetStyleRecords().GetStyleRecords())
            {
                CellStyle style = new CellStyle();
                SpreadsheetStyleMapper2.ReadCellStyle(record4, style, readerHelper);
                document.Workbook.StyleSheeet.GetCellStyles().Add(style);
            }
        }
        private void ReadWorkbook(WorkbookPart reader, Workbook workbook, SpreadsheetStyleMapper readerHelper)
        {
        }
        private void ReadWorkbookGlobals(WorkbookPart reader, Workbook workbook, SpreadsheetStyleMapper readerHelper)
        {
        }
        /// <summary>
        /// Returns null when there is no setup, when the setup counts as the default one, or when
        /// the no-orientation flag is missing or non-zero. Otherwise a portrait flag above zero
        /// gives Portrait and zero gives Landscape; a missing portrait flag gives null.
        /// </summary>
        private OrientationType? GetOrientation(PageSetupSource rec)
        {
            if (rec.Setup != null)
            {
                if (rec.IsDefaultSetup())
                {
                    return null;
                }
                byte? noOrientation = rec.Setup.GetNoOrientation();
                int? nullable = noOrientation.HasValue ? new int?((int) noOrientation.GetValueOrDefault()) : null;
                if ((nullable.HasValue && noOrientation.HasValue) && (noOrientation.Value == 0))
                {
                    byte? portrait = rec.Setup.GetPortrait();
                    int? nullable2 = portrait.HasValue ? new int?((int) portrait.GetValueOrDefault()) : null;
                    if (nullable2.HasValue && portrait.HasValue)
                    {
                        return new OrientationType?((portrait.Value > 0) ? OrientationType.Portrait : OrientationType.Landscape);
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// A flag of 1 gives OverThenDown; 0 and every other value give DownThenOver. Null is
        /// returned only when the setup or the flag is missing.
        /// </summary>
        private PageOrderType? GetPageOrder(PageSetupSource rec)
        {
            if (rec.Setup != null)
            {
                byte? n = rec.Setup.GetLeftToRight();
                int? nullable = n.HasValue ? new int?((int) n.GetValueOrDefault()) : null;
                if (nullable.HasValue && n.HasValue)
                {
                    switch (n.Value)
                    {
                        case 0:
                            return new PageOrderType?(PageOrderType.DownThenOver);

                        case 1:
                            return new PageOrderType?(PageOrderType.OverThenDown);
                    }
                    return new PageOrderType?(PageOrderType.DownThenOver);
                }
            }
            return null;
        }
        /// <summary>
        /// 0 maps to None and 1 to AsDisplayed; any other stored value falls back to None. A
        /// missing setup or value gives null, so the page setup property stays empty.
        /// </summary>
        private CellCommentsType? GetPrintCellComment(PageSetupSource rec)
        {
            if (rec.Setup != null)
            {
                byte? cellComment = rec.Setup.GetCellComment();
                int? nullable = cellComment.HasValue ? new int?((int) cellComment.GetValueOrDefault()) : null;
                if (nullable.HasValue && cellComment.HasValue)
                {
                    switch (cellComment.Value)
                    {
                        case 0:
                            return new CellCommentsType?(CellCommentsType.None);

                        case 1:
                            return new CellCommentsType?(CellCommentsType.AsDisplayed);
                    }
                    return new CellCommentsType?(CellCommentsType.None);
                }
            }
            return null;
        }
        /// <summary>
        /// Values 0 to 3 map to Displayed, Blank, Dash and NA in that order; other values fall back
        /// to Displayed. A missing setup or value returns null.
        /// </summary>
        private PrintErrorType? GetPrintErrorCellValues(PageSetupSource rec)
        {
            if (rec.Setup != null)
            {
                byte? printErrorCellValue = rec.Setup.GetPrintErrorCellValue();
                int? nullable = printErrorCellValue.HasValue ? new int?((int) printErrorCellValue.GetValueOrDefault()) : null;
                if (nullable.HasValue && printErrorCellValue.HasValue)
                {
                    switch (printErrorCellValue.Value)
                    {
                        case 0:
                            return new PrintErrorType?(PrintErrorType.Displayed);

                        case 1:
                            return new PrintErrorType?(PrintErrorType.Blank);

                        case 2:
                            return new PrintErrorType?(PrintErrorType.Dash);

                        case 3:
                            return new PrintErrorType?(PrintErrorType.NA);
                    }
                    return new PrintErrorType?(PrintErrorType.Displayed);
                }
            }
            return null;
        }
        /// <summary>
        /// Fills one worksheet in a fixed order: name and sheet-level data, background picture,
        /// column ranges, rows, cell values and styles, hyperlinks, merged areas, margins, page
        /// setup, pictures, comments, views and protection.
        /// </summary>
        private void ReadWorksheet(SheetSource sheet, Worksheet worksheet, SpreadsheetStyleMapper readerHelper)
        {
            worksheet.Name = sheet.GetName();
            this.ReadWorksheetData(sheet, worksheet, readerHelper);
            if (sheet.GetData().BackgroundPictureBlipStore != null)
            {
                // The image is disposed when the using block ends, after the Picture has been
                // built from its Bitmap cast.
                using (System.Drawing.Image image = sheet.GetData().GetBackgroundPicture())
                {
                    worksheet.BackgroundPicture = new Picture((System.Drawing.Bitmap) image);
                }
            }
            // Each column record covers an inclusive range, and every column in it gets the same
            // attributes. First 2 and last 4 updates columns 2, 3 and 4.
            foreach (ColumnPart record in sheet.GetData().GetColInfos())
            {
                ushort? firstColIndex = record.GetFirstColIndex();
                uint num = firstColIndex.Value;
                ushort? lastColIndex = record.GetLastColIndex();
                uint num2 = lastColIndex.Value;
                int columnIndex = (int) num;
                while ((long) columnIndex < (num2 + 1L))
                {
                    Column column = worksheet.Columns.GetColumn(columnIndex);
                    ushort? width = record.GetWidth();
                    // The stored width is divided by 256 with integer division, so the fraction is
                    // lost: 2560 and 2700 both give 10. A missing width sets Width to null.
                    int? nullable = width.HasValue ? new int?(width.GetValueOrDefault() / 0x100) : null;
                    column.Width = nullable.HasValue ? new double?((double) nullable.GetValueOrDefault()) : null;
                    byte? hidden = record.GetHidden();
                    byte? nullable4 = hidden;
                    int? nullable6 = nullable4.HasValue ? new int?((int) nullable4.GetValueOrDefault()) : null;
                    // Hidden, outline level, custom width, best fit and phonetic are written only
                    // when above zero. A zero flag leaves the column's existing value in place and
                    // does not write false.
                    if (nullable6.HasValue && (hidden > 0))
                    {
                        column.Hidden = new bool?(true);
                    }
                    byte? outlineLevel = record.GetOutlineLevel();
                    byte? nullable7 = outlineLevel;
                    int? nullable9 = nullable7.HasValue ? new int?((int) nullable7.GetValueOrDefault()) : null;
                    if (nullable9.HasValue && (outlineLevel > 0))
                    {
                        column.OutlineLevel = outlineLevel;
                    }
                    byte? customWidth = record.GetCustomWidth();
                    byte? nullable10 = customWidth;
                    int? nullable12 = nullable10.HasValue ? new int?((int) nullable10.GetValueOrDefault()) : null;
                    if (nullable12.HasValue && (customWidth > 0))
                    {
                        column.CustomWidth = new bool?((customWidth.Value > 0));
                    }
                    byte? autoSized = record.GetAutoSized();
                    byte? nullable13 = autoSized;
                    int? nullable15 = nullable13.HasValue ? new int?((int) nullable13.GetValueOrDefault()) : null;
                    if (nullable15.HasValue && (autoSized > 0))
                    {
                        column.BestFit = new bool?((autoSized.Value > 0));
                    }
                    byte? showPhonetic = record.GetShowPhonetic();
                    byte? nullable16 = showPhonetic;
                    int? nullable18 = nullable16.HasValue ? new int?((int) nullable16.GetValueOrDefault()) : null;
                    if (nullable18.HasValue && (showPhonetic > 0))
                    {
                        column.Phonetic = new bool?((showPhonetic.Value > 0));
                    }
                    ushort? styleIndex = record.GetStyleIndex();
                    ushort? nullable19 = styleIndex;
                    int? nullable21 = nullable19.HasValue ? new int?((int) nullable19.GetValueOrDefault()) : null;
                    if (nullable21.HasValue && styleIndex.HasValue)
                    {
                        // The raw file index goes through MapStyleIndex on the mapper that
                        // ReadStyles filled, and the column is then tied to the workbook
                        // stylesheet.
                        column.StyleIndex = new int?((int) readerHelper.MapStyleIndex(styleIndex));
                        column.StyleSheet = worksheet.Workbook.StyleSheeet;
                    }
                    columnIndex++;
                }
            }
            // Each row record is applied to the worksheet row at its stored index; the index is
            // read through .Value, so a missing one throws.
            foreach (Column2 record2 in sheet.GetData().GetRows().GetRows())
            {
                ushort? rowIndex = record2.GetRowIndex();
                Row row = worksheet.GetRow((int) rowIndex.Value);
                SpreadsheetStyleMapper2.ReadRow(record2, row, readerHelper);
            }
            // Each value conversion runs in its own try with an empty catch, so a failed cast or a
            // missing row or column leaves the cell without a value. ApplyCellStyle still runs
            // after the switch for every cell type, including Shared, which gets no value.
            foreach (CellSource record3 in sheet.GetCells())
            {
                switch (record3.GetCellType())
                {
                    case Unit.String:
                        try
                        {
                            NamedNode value = record3.GetValue() as NamedNode;
                            if (value != null)
                            {
                                // Rich text is used only when the child flag equals 1 and the
                                // child count is above zero. The break then leaves the switch and
                                // skips the plain Text assignment; in every other case the node's
                                // ToString becomes the text.
                                byte? grbitRun = value.HasChildren.GetValue();
                                int? nullable23 = grbitRun.HasValue ? new int?((int) grbitRun.GetValueOrDefault()) : null;
                                if (nullable23.HasValue)
                                {
                                    byte? hasRuns = value.HasChildren.GetValue();
                                    if (((hasRuns.GetValueOrDefault() == 1) && hasRuns.HasValue) && (value.ChildCount != null))
                                    {
                                        ushort? grbitRun2 = value.ChildCount.GetValue();
                                        if ((grbitRun2.GetValueOrDefault() > 0) && grbitRun2.HasValue)
                                        {
                                            worksheet.Cells[record3.GetRow().Value, record3.GetColumn().Value].RichText = this.ConvertRichText(value, readerHelper);
                                            break;
                                        }
                                    }
                                }
                                worksheet.Cells[record3.GetRow().Value, record3.GetColumn().Value].Text = value.ToString();
                            }
                        }
                        catch (Exception)
                        {
                        }
                        break;

                    case Unit.Numeric:
                        try
                        {
                            // Unboxing needs the stored value to be a double exactly. Any other
                            // boxed type throws, and the catch leaves the cell without a number.
                            worksheet.Cells[record3.GetRow().Value, record3.GetColumn().Value].Number = new double?((double) record3.GetValue());
                        }
                        catch (Exception)
                        {
                        }
                        break;

                    case Unit.Bool:
                        try
                        {
                            // The same unboxing rule applies: only a boxed bool sets the value.
                            worksheet.Cells[record3.GetRow().Value, record3.GetColumn().Value].Boolean = new bool?((bool) record3.GetValue());
                        }
                        catch (Exception)
                        {
                        }
                        break;

                    case Unit.Blank:
                        // A blank cell is written without a try, so a missing row or column here
                        // is not swallowed.
                        worksheet.Cells[record3.GetRow().Value, record3.GetColumn().Value].SetBlank();
                        break;

                    case Unit.Formula:
                        try
                        {
                            // A non-string value throws InvalidCastException, which is swallowed.
                            // A null value is assigned as null.
                            worksheet.Cells[record3.GetRow().Value, record3.GetColumn().Value].Formula = (string) record3.GetValue();
                        }
                        catch (Exception)
                        {
                        }
                        break;

                    case Unit.Shared:
                        break;
                }
                ApplyCellStyle(worksheet, record3, readerHelper);
            }
            foreach (HyperlinkSource record4 in sheet.GetData().Hyperlinks.GetItems())
            {
                // The link's cell address is built from the range's first row and first column.
                // The link is added only when the target text is non-empty, together with its
                // description.
                FeatureEntry cableRange = record4.GetRange();
                string str;
                if (object.ReferenceEquals(cableRange.LastRow, cableRange.FirstRow) && object.ReferenceEquals(cableRange.FirstColumn, cableRange.LastColumn))
                {
                    ushort? firstColumn = cableRange.FirstColumn.GetValue();
                    ushort? firstRow = cableRange.FirstRow.GetValue();
                    str = CellAddress.ConvertToCell((int) firstRow.Value, (int) firstColumn.Value);
                }
                else
                {
                    ushort? nullable31 = cableRange.FirstColumn.GetValue();
                    ushort? nullable32 = cableRange.FirstRow.GetValue();
                    str = CellAddress.ConvertToCell((int) nullable32.Value, (int) nullable31.Value);
                }
                if (!string.IsNullOrEmpty(record4.GetHyperlink()))
                {
                    worksheet.Hyperlinks.Add(str, record4.GetHyperlink(), record4.GetDescription());
                }
            }
            // One merge record can hold several areas. Each area is passed to Merge as first row,
            // first column, last row, last column, each read through .Value.
            foreach (MergeSource record5 in sheet.GetData().MergeCells)
            {
                List<MergeRange> areas = record5.GetAreas();
                foreach (MergeRange area in areas)
                {
                    BitField firstColumn = area.FirstColumn;
                    BitField lastColumn = area.LastColumn;
                    BitField firstRow = area.FirstRow;
                    BitField lastRow = area.LastRow;
                    Worksheet worksheet2 = worksheet;
                    ushort? nullable36 = firstRow.Value;
                    ushort first = nullable36.Value;
                    nullable36 = firstColumn.Value;
                    ushort num13 = nullable36.Value;
                    nullable36 = lastRow.Value;
                    ushort last = nullable36.Value;
                    nullable36 = lastColumn.Value;
                    worksheet2.Merge(first, num13, last, nullable36.Value);
                }
            }
            // All six margins are collected, but they are assigned only when every one is present.
            // Otherwise the worksheet keeps whatever PageMargins it already had.
            PageMargins item = new PageMargins {
                Left = sheet.GetData().GetLeftMargin(),
                Right = sheet.GetData().GetRightMargin(),
                Top = sheet.GetData().GetTopMargin(),
                Bottom = sheet.GetData().GetBottomMargin(),
                Header = sheet.GetData().GetHeaderMargin(),
                Footer = sheet.GetData().GetFooterMargin()
            };
            if (((item.Left.HasValue && item.Right.HasValue) && (item.Top.HasValue && item.Bottom.HasValue)) && (item.Header.HasValue && item.Footer.HasValue))
            {
                worksheet.PageMargins = item;
            }
            // A new PageSetup replaces any existing one. Each value is copied as the sheet data
            // returns it, and orientation, page order, comments and errors go through the mapping
            // helpers above.
            worksheet.PageSetup = new PageSetup();
            worksheet.PageSetup.PaperSize = sheet.GetData().GetPaperSize();
            worksheet.PageSetup.Scale = sheet.GetData().GetScale();
            worksheet.PageSetup.FirstPageNumber = sheet.GetData().GetFirstPageNumber();
            worksheet.PageSetup.FitToWidth = sheet.GetData().GetFitToWidth();
            worksheet.PageSetup.FitToHeight = sheet.GetData().GetFitToHeight();
            worksheet.PageSetup.Orientation = this.GetOrientation(sheet.GetData());
            worksheet.PageSetup.PageOrder = this.GetPageOrder(sheet.GetData());
            worksheet.PageSetup.BlackAndWhite = sheet.GetData().GetBlackAndWhite();
            worksheet.PageSetup.Draft = sheet.GetData().GetDraft();
            worksheet.PageSetup.CellComments = this.GetPrintCellComment(sheet.GetData());
            worksheet.PageSetup.UseFirstPageNumber = sheet.GetData().GetUseFirstPageNumber();
            worksheet.PageSetup.Errors = this.GetPrintErrorCellValues(sheet.GetData());
            worksheet.PageSetup.HorizontalDpi = sheet.GetData().GetHorizontalResolution();
            worksheet.PageSetup.VerticalDpi = sheet.GetData().GetVerticalResolution();
            worksheet.PageSetup.Copies = sheet.GetData().GetCopies();
            // Copy counts above 32767 are dropped: 40000 becomes null, while 32767 is kept.
            int? copies = worksheet.PageSetup.Copies;
            if ((copies.HasValue && (worksheet.PageSetup.Copies.GetValueOrDefault() > 0x7fff)) && copies.HasValue)
            {
                worksheet.PageSetup.Copies = null;
            }
            ReadPictures(sheet, worksheet, readerHelper);
            // The Comments container is created only when the sheet has notes, and only if it is
            // not already there. Each note's row and column become its cell reference.
            if (sheet.GetData().GetNoteRecords().Count > 0)
            {
                if (worksheet.Comments == null)
                {
                    worksheet.Comments = new Comments();
                }
                foreach (CommentSource record7 in sheet.GetData().GetNoteRecords())
                {
                    Comment comment = new Comment();
                    comment.Author = record7.GetAuthor();
                    comment.CommentText = (RichText) record7.GetCommentText();
                    Comment comment2 = comment;
                    ushort? row = record7.GetRow();
                    ushort row2 = row.Value;
                    row = record7.GetColumn();
                    comment2.Reference = CellAddress.ConvertToCell((uint) row2, (uint) row.Value);
                    worksheet.Comments.Add(comment);
                }
            }
            // Views are read before protection; both take their data from the same sheet.
            ReadWorksheetViewData(sheet, worksheet);
            ReadWorksheetProtectionData(sheet, worksheet);
        }
        /// <summary>
        /// Adds only picture records that carry blip data. Each picture is placed from its stored
        /// row, column and offset values, with the two arguments before the image fixed at 0, and
        /// the background picture step runs afterwards.
        /// </summary>
        private static void ReadPictures(SheetSource sheet, Worksheet worksheet, SpreadsheetStyleMapper readerHelper)
        {
            foreach (PictureSource record in sheet.GetPictures())
            {
                if (record.GetBlip() != null)
                {
                    Picture image = new Picture(record.GetBitmap(), record.GetId());
                    worksheet.AddPicture((int) record.GetRow().Value, (int) record.GetColumn().Value, (int) record.GetDx().Value, (int) record.GetWidth().Value, (int) record.GetDx2().Value, (int) record.GetHeight().Value, (int) record.GetDy().Value, (int) record.GetDy2().Value, 0, 0, image);
                }
            }
            ReadBackgroundPictureData(sheet, worksheet, readerHelper);
        }

        /// <summary>
        /// Builds an anchor whose From marker holds the top row and left column and whose To marker
        /// holds the bottom row and right column. A negative row or column index throws
        /// ArgumentOutOfRangeException with that parameter's name; offsets are copied without
        /// checks.
        /// </summary>
        public static TwoCellAnchor CreateTwoCellAnchor(int topRow, int topRowOffset, int leftColumn, int leftColumnOffset, int bottomRow, int bottomRowOffset, int rightColumn, int rightColumnOffset)
        {
            if (topRow < 0)
            {
                throw new ArgumentOutOfRangeException("topRow");
            }
            if (leftColumn < 0)
            {
                throw new ArgumentOutOfRangeException("leftColumn");
            }
            if (bottomRow < 0)
            {
                throw new ArgumentOutOfRangeException("bottomRow");
            }
            if (rightColumn < 0)
            {
                throw new ArgumentOutOfRangeException("rightColumn");
            }
            return new TwoCellAnchor { FromMarker = new Marker { ColumnIndex = new int?(leftColumn), ColumnOffset = new int?(leftColumnOffset), RowIndex = new int?(topRow), RowOffset = new int?(topRowOffset) }, ToMarker = new Marker { ColumnIndex = new int?(rightColumn), ColumnOffset = new int?(rightColumnOffset), RowIndex = new int?(bottomRow), RowOffset = new int?(bottomRowOffset) } };
        }

        private static void ReadBackgroundPictureData(SheetSource sheet, Worksheet worksheet, SpreadsheetStyleMapper readerHelper)
        {
        }
        /// <summary>
        /// Protection is read only when the sheet protection record exists; without it the
        /// scenario, object and password records are not read. Each flag is set to true only when
        /// its value is above zero, and is never set to false.
        /// </summary>
        private static void ReadWorksheetProtectionData(SheetSource sheet, Worksheet worksheet)
        {
            if (sheet.GetData().GetSheetProtection() != null)
            {
                short? fLock = sheet.GetData().GetSheetProtection().GetValue();
                int? nullable = fLock.HasValue ? new int?((int) fLock.GetValueOrDefault()) : null;
                if (nullable.HasValue && (fLock.Value > 0))
                {
                    worksheet.SheetProtection.Sheet = true;
                }
                if (sheet.GetData().GetScenarioProtection() != null)
                {
                    short? szl = sheet.GetData().GetScenarioProtection().GetValue();
                    int? nullable2 = szl.HasValue ? new int?((int) szl.GetValueOrDefault()) : null;
                    if (nullable2.HasValue && (szl.Value > 0))
                    {
                        worksheet.SheetProtection.Scenarios = true;
                    }
                }
                if (sheet.GetData().GetObjectProtection() != null)
                {
                    short? num = sheet.GetData().GetObjectProtection().GetValue();
                    int? nullable4 = num.HasValue ? new int?((int) num.GetValueOrDefault()) : null;
                    if (nullable4.HasValue && (num.Value > 0))
                    {
                        worksheet.SheetProtection.Objects = true;
                    }
                }
                if (sheet.GetData().GetPasswordOfSheet() != null)
                {
                    short? wPassword = sheet.GetData().GetPasswordOfSheet().GetValue();
                    short? num2 = wPassword;
                    int? nullable6 = num2.HasValue ? new int?((int) num2.GetValueOrDefault()) : null;
                    if (nullable6.HasValue && wPassword.HasValue)
                    {
                        // The password value is written as uppercase hexadecimal with no padding,
                        // so 255 becomes FF.
                        worksheet.SheetProtection.Password = string.Format("{0:X}", wPassword);
                    }
                }
            }
        }
        /// <summary>
        /// Makes one SheetView per view record and numbers WorkbookViewId 0, 1, 2 in record order.
        /// The view is added even when none of its optional parts are present.
        /// </summary>
        private static void ReadWorksheetViewData(SheetSource sheet, Worksheet worksheet)
        {
            int num = 0;
            foreach (SheetViewSource record in sheet.GetData().SheetViews)
            {
                SheetView item = new SheetView {
                    WorkbookViewId = new int?(num++)
                };
                // Each display setting is written only when its flag is present, as true when the
                // flag is above zero and false when it is zero.
                if (record.GetWindow2ExtendedRecord() != null)
                {
                    byte? showFormula = record.GetWindow2ExtendedRecord().GetShowFormula();
                    if (showFormula.HasValue)
                    {
                        item.ShowFormulas = new bool?((record.GetWindow2ExtendedRecord().GetShowFormula().Value > 0));
                    }
                    byte? showGridLines = record.GetWindow2ExtendedRecord().GetShowGridLines();
                    if (showGridLines.HasValue)
                    {
                        item.ShowGridLines = new bool?((record.GetWindow2ExtendedRecord().GetShowGridLines().Value > 0));
                    }
                    byte? showHeadingsHints = record.GetWindow2ExtendedRecord().GetShowHeadingsHints();
                    if (showHeadingsHints.HasValue)
                    {
                        item.ShowRowColHeaders = new bool?((record.GetWindow2ExtendedRecord().GetShowHeadingsHints().Value > 0));
                    }
                    byte? showZerosValues = record.GetWindow2ExtendedRecord().GetShowZerosValues();
                    if (showZerosValues.HasValue)
                    {
                        item.ShowZeros = new bool?((record.GetWindow2ExtendedRecord().GetShowZerosValues().Value > 0));
                    }
                    byte? chartsDefaultColor = record.GetWindow2ExtendedRecord().GetChartsDefaultColor();
                    if (chartsDefaultColor.HasValue)
                    {
                        item.DefaultGridColor = new bool?((record.GetWindow2ExtendedRecord().GetChartsDefaultColor().Value > 0));
                    }
                    byte? mirrored = record.GetWindow2ExtendedRecord().GetMirrored();
                    byte? nullable17 = mirrored;
                    int? nullable19 = nullable17.HasValue ? new int?((int) nullable17.GetValueOrDefault()) : null;
                    if (nullable19.HasValue && record.GetWindow2ExtendedRecord().GetMirrored().HasValue)
                    {
                        item.RightToLeft = new bool?((record.GetWindow2ExtendedRecord().GetMirrored().Value > 0));
                    }
                    ushort? scaleFactor = record.GetWindow2ExtendedRecord().GetScaleFactor();
                    ushort? nullable20 = scaleFactor;
                    int? nullable22 = nullable20.HasValue ? new int?((int) nullable20.GetValueOrDefault()) : null;
                    if (nullable22.HasValue)
                    {
                        scaleFactor = record.GetWindow2ExtendedRecord().GetScaleFactor();
                        ushort num4 = scaleFactor.Value;
                        // Normal zoom is kept only above 10: 100 is kept, and 10 or less leaves
                        // ZoomScaleNormal unset.
                        if (num4 > 10)
                        {
                            item.ZoomScaleNormal = new int?((int) record.GetWindow2ExtendedRecord().GetScaleFactor().Value);
                        }
                    }
                    byte? pageBreakPreview = record.GetWindow2ExtendedRecord().GetPageBreakPreview();
                    byte? nullable23 = pageBreakPreview;
                    int? nullable25 = nullable23.HasValue ? new int?((int) nullable23.GetValueOrDefault()) : null;
                    // The sheet-layout zoom is read only when the page-break-preview flag is
                    // present and not equal to 1, and it too must be above 10.
                    if (nullable25.HasValue && (record.GetWindow2ExtendedRecord().GetPageBreakPreview().Value != 1))
                    {
                        ushort? previewScale = record.GetWindow2ExtendedRecord().GetPageBreakPreviewScale();
                        ushort? nullable26 = previewScale;
                        int? nullable28 = nullable26.HasValue ? new int?((int) nullable26.GetValueOrDefault()) : null;
                        if (nullable28.HasValue)
                        {
                            previewScale = record.GetWindow2ExtendedRecord().GetPageBreakPreviewScale();
                            ushort num5 = previewScale.Value;
                            if (num5 > 10)
                            {
                                item.ZoomScaleSheetLayoutView = new int?((int) record.GetWindow2ExtendedRecord().GetPageBreakPreviewScale().Value);
                            }
                        }
                    }
                    // The top-left cell is set only when both the row and the column are present.
                    if (record.GetWindow2ExtendedRecord().GetTopRow().HasValue && record.GetWindow2ExtendedRecord().GetLeftColumn().HasValue)
                    {
                        item.TopLeftCell = CellAddress.ConvertToCell((int) record.GetWindow2ExtendedRecord().GetTopRow().Value, (int) record.GetWindow2ExtendedRecord().GetLeftColumn().Value);
                    }
                    // Page break preview sets View here. A layout flag of 1 in the common view
                    // properties is checked afterwards and would overwrite it with PageLayout.
                    if (record.GetWindow2ExtendedRecord().GetPageBreakPreview().Value == 1)
                    {
                        item.View = new SheetViewType?(SheetViewType.PageBreakPreview);
                    }
                }
                if (record.GetCommonViewProperties() != null)
                {
                    byte? sheetLayoutViewSettings = record.GetCommonViewProperties().GetSheetLayoutViewSettings();
                    if (sheetLayoutViewSettings.Value == 1)
                    {
                        item.View = new SheetViewType?(SheetViewType.PageLayout);
                    }
                    ushort? magnificationFactor = record.GetCommonViewProperties().GetMagnificationFactor();
                    if (magnificationFactor.HasValue)
                    {
                        ushort? magnification = record.GetCommonViewProperties().GetMagnificationFactor();
                        // This zoom accepts 10 itself, while the normal and page-break scales need
                        // more than 10.
                        if (magnification.Value >= 10)
                        {
                            item.ZoomScalePageLayoutView = new int?((int) record.GetCommonViewProperties().GetMagnificationFactor().Value);
                        }
                    }
                }
                // A pane is added only when the view has a pane record. ActivePane is cast
                // straight to PaneType, and the split values become doubles.
                if (record.GetPane() != null)
                {
                    Pane pane = new Pane();
                    if (record.GetPane().GetActivePane().HasValue)
                    {
                        pane.ActivePane = new PaneType?((PaneType) record.GetPane().GetActivePane().Value);
                    }
                    if (record.GetPane().GetXSplit().HasValue)
                    {
                        pane.HorizontalSplit = new double?((double) record.GetPane().GetXSplit().Value);
                    }
                    if (record.GetPane().GetYSplit().HasValue)
                    {
                        pane.VerticalSplit = new double?((double) record.GetPane().GetYSplit().Value);
                    }
                    if (record.GetPane().GetTopRow().HasValue && record.GetPane().GetLeftColumn().HasValue)
                    {
                        pane.TopLeftCell = CellAddress.ConvertToCell((int) record.GetPane().GetTopRow().Value, (int) record.GetPane().GetLeftColumn().Value);
                    }
                    // Frozen above zero together with FrozenNoSplit above zero gives Frozen;
                    // Frozen alone gives FrozenSplit; otherwise State stays unset.
                    byte? frozen = record.GetWindow2ExtendedRecord().GetFrozen();
                    if (frozen.HasValue && (record.GetWindow2ExtendedRecord().GetFrozen().Value > 0))
                    {
                        byte? frozenNoSplit = record.GetWindow2ExtendedRecord().GetFrozenNoSplit();
                        if (frozenNoSplit.HasValue && (record.GetWindow2ExtendedRecord().GetFrozenNoSplit().Value > 0))
                        {
                            pane.State = new PaneStateType?(PaneStateType.Frozen);
                        }
                        else
                        {
                            pane.State = new PaneStateType?(PaneStateType.FrozenSplit);
                        }
                    }
                    item.Pane = pane;
                }
                worksheet.SheetViews.Add(item);
            }
        }
        /// <summary>
        /// Reads the sheet format defaults, then manual row and column breaks, header and footer
        /// texts, and custom sheet views, in that order.
        /// </summary>
        private void ReadWorksheetData(SheetSource sheet, Worksheet worksheet, SpreadsheetStyleMapper readerHelper)
        {
            ReadSheetFormat(sheet, worksheet);
            if (sheet.GetData().RowBreaks != null)
            {
                // Every stored break is marked as manual, and its Id is the stored index read
                // through .Value.
                List<RowBreakSource> rowBreaks = sheet.GetData().RowBreaks.GetItems();
                for (int i = 0; i < rowBreaks.Count; i++)
                {
                    RowBreak rowBreak = new RowBreak();
                    rowBreak.Id = new int?((int) rowBreaks[i].Index.GetValue().Value);
                    rowBreak.ManualPageBreak = new bool?(true);
                    worksheet.RowBreaks.Add(rowBreak);
                }
            }
            if (sheet.GetData().ColumnBreaks != null)
            {
                List<ColumnBreakSource> columnBreaks = sheet.GetData().ColumnBreaks.GetItems();
                for (int j = 0; j < columnBreaks.Count; j++)
                {
                    ColumnBreak columnBreak = new ColumnBreak();
                    columnBreak.Id = new int?((int) columnBreaks[j].Index.GetValue().Value);
                    columnBreak.ManualPageBreak = new bool?(true);
                    worksheet.ColumnBreaks.Add(columnBreak);
                }
            }
            // Odd header and footer text is kept only when non-empty, so an empty record leaves
            // any existing text alone.
            if (sheet.GetData().Header != null)
            {
                string header = sheet.GetData().Header.GetText();
                if (!string.IsNullOrEmpty(header))
                {
                    worksheet.HeaderFooter.OddHeader = header;
                }
            }
            if (sheet.GetData().Footer != null)
            {
                string footer = sheet.GetData().Footer.GetText();
                if (!string.IsNullOrEmpty(footer))
                {
                    worksheet.HeaderFooter.OddFooter = footer;
                }
            }
            if (sheet.GetData().HeaderFooter != null)
            {
                // The first-page and odd/even switches are written whenever present, as true when
                // above zero. Each even and first text is set on its own and only when non-empty.
                byte? differentFirst = sheet.GetData().HeaderFooter.GetDifferentFirst();
                int? nullable = differentFirst.HasValue ? new int?((int) differentFirst.GetValueOrDefault()) : null;
                if (nullable.HasValue)
                {
                    worksheet.HeaderFooter.DifferentFirst = new bool?((differentFirst.Value > 0));
                }
                byte? differentOddEven = sheet.GetData().HeaderFooter.GetDifferentOddEven();
                int? nullable2 = differentOddEven.HasValue ? new int?((int) differentOddEven.GetValueOrDefault()) : null;
                if (nullable2.HasValue)
                {
                    worksheet.HeaderFooter.DifferentOddEven = new bool?((differentOddEven.Value > 0));
                }
                string evenFooter = sheet.GetData().HeaderFooter.GetEvenFooter();
                if (!string.IsNullOrEmpty(evenFooter))
                {
                    worksheet.HeaderFooter.EvenFooter = evenFooter;
                }
                string evenHeader = sheet.GetData().HeaderFooter.GetEvenHeader();
                if (!string.IsNullOrEmpty(evenHeader))
                {
                    worksheet.HeaderFooter.EvenHeader = evenHeader;
                }
                string firstFooter = sheet.GetData().HeaderFooter.GetFirstFooter();
                if (!string.IsNullOrEmpty(firstFooter))
                {
                    worksheet.HeaderFooter.FirstFooter = firstFooter;
                }
                string firstHeader = sheet.GetData().HeaderFooter.GetFirstHeader();
                if (!string.IsNullOrEmpty(firstHeader))
                {
                    worksheet.HeaderFooter.FirstHeader = firstHeader;
                }
            }
            // A new list replaces any existing CustomSheetViews whenever the sheet has at least
            // one custom view.
            if ((sheet.GetData().GetCustomSheetViews() != null) && (sheet.GetData().GetCustomSheetViews().Count > 0))
            {
                worksheet.CustomSheetViews = new WorksheetOptionsList();
                foreach (CustomSheetSource source in sheet.GetData().GetCustomSheetViews())
                {
                    WorksheetOptions options = new WorksheetOptions();
                    options.SetViewId(source.GetViewId());
                    // Margins are created when any of the four margin records or a print setup
                    // exists. All six sides are then taken from the source, including header and
                    // footer.
                    if ((source.GetLeftMarginRecord() != null) || (source.GetRightMarginRecord() != null) || (source.GetTopMarginRecord() != null) || (source.GetBottomMarginRecord() != null) || (source.GetPrintSetup() != null))
                    {
                        options.Margins = new PageMargins();
                        options.Margins.Footer = source.GetFooterMargin();
                        options.Margins.Header = source.GetHeaderMargin();
                        options.Margins.Left = source.GetLeftMargin();
                        options.Margins.Right = source.GetRightMargin();
                        options.Margins.Top = source.GetTopMargin();
                        options.Margins.Bottom = source.GetBottomMargin();
                    }
                    if (source.GetPrintSetup() != null)
                    {
                        options.PageLayout = new PageSetup();
                        // Orientation is Portrait only when the portrait flag equals 1; any other
                        // value gives Landscape. Resolution is copied only when the has-resolution
                        // flag equals 1.
                        options.PageLayout.Orientation = new OrientationType?((source.GetPrintSetup().GetPortrait().Value == 1) ? OrientationType.Portrait : OrientationType.Landscape);
                        if (source.GetPrintSetup().GetHasResolution().Value == 1)
                        {
                            options.PageLayout.VerticalDpi = new int?((int) source.GetPrintSetup().GetVerticalResolution().Value);
                            options.PageLayout.HorizontalDpi = new int?((int) source.GetPrintSetup().GetHorizontalResolution().Value);
                        }
                    }
                    worksheet.CustomSheetViews.Add(options);
                }
            }
        }
        /// <summary>
        /// Copies the default column width as a plain number. The default row height goes through
        /// RowHeightDecoder, or is set to 12.75 when the sheet stores none. The zero-height,
        /// custom-height and thick-border flags are copied as they are.
        /// </summary>
        private static void ReadSheetFormat(SheetSource sheet, Worksheet worksheet)
        {
            ushort? defaultColumnWidth = sheet.GetData().GetDefaultColumnWidth();
            worksheet.DefaultColumnWidth = defaultColumnWidth.HasValue ? new double?((double) defaultColumnWidth.GetValueOrDefault()) : null;
            ushort? defaultRowHeight = sheet.GetData().GetDefaultRowHeight();
            worksheet.DefaultRowHeight = defaultRowHeight.HasValue ? new double?((double) defaultRowHeight.GetValueOrDefault()) : null;
            if (worksheet.DefaultRowHeight.HasValue)
            {
                worksheet.DefaultRowHeight = new double?(new RowHeightDecoder(worksheet.DefaultRowHeight.Value).Decode());
            }
            else
            {
                worksheet.DefaultRowHeight = new double?(12.75);
            }
            worksheet.ZeroHeight = sheet.GetData().GetZeroHeight();
            worksheet.CustomHeight = sheet.GetData().GetCustomHeight();
            worksheet.ThickTop = sheet.GetData().GetThickTop();
            worksheet.ThickBottom = sheet.GetData().GetThickBottom();
        }
        /// <summary>
        /// Splits the node's text into runs. Each child gives a start position and a font, and each
        /// run ends where the next child starts. The loop runs Count + 1 times so that a synthetic
        /// end marker closes the last run. The font for a run comes from the child at its start.
        /// </summary>
        internal RichText ConvertRichText(NamedNode text, SpreadsheetStyleMapper readerHelper)
        {
            RichText richText = new RichText();
            int start = 0;
            int index = 0;
            ChildNode previous = null;
            // For "Hello world" with children at 0 (font 5) and 6 (font 7): pass 0 only stores the
            // first child, pass 1 emits "Hello " with font 5, and pass 2 emits "world" with font
            // 7, ending at length 11.
            while (index <= text.Children.Count)
            {
                ChildNode current = null;
                if (index == 0)
                {
                    current = text.Children[index];
                    ushort? firstPosition = current.Position.Value;
                    // When the first child starts at position 0, it becomes the start of the first
                    // run and nothing is emitted on this pass.
                    if (firstPosition.Value <= 0)
                    {
                        previous = current;
                        index++;
                        continue;
                    }
                    // When the first child starts later, a leading marker at 0 with no font is
                    // made. Text before the first child then becomes an unformatted run: a child
                    // at 6 gives "Hello " with default formatting.
                    ChildNode leading = new ChildNode();
                    leading.Position = new BitField(0);
                    leading.FontIndex = null;
                    previous = leading;
                }
                else if (index < text.Children.Count)
                {
                    current = text.Children[index];
                }
                else if (index == text.Children.Count)
                {
                    // The trailing marker sits at the full text length, so the last run reaches
                    // the end of the string.
                    ChildNode trailing = new ChildNode();
                    trailing.Position = new BitField(text.GetName().Length);
                    trailing.FontIndex = null;
                    current = trailing;
                }
                ushort? startPosition = previous.Position.Value;
                start = startPosition.Value;
                ushort? endPosition = current.Position.Value;
                // The run length is the current position minus the previous one, taken from the
                // node's name text.
                string runText = text.GetName().Substring(start, endPosition.Value - start);
                RichTextRun run = new RichTextRun();
                run.Text = runText;
                // The font index is looked up through GetSheetItem with the file index, not
                // through FormatMap. When the lookup returns null or the index is missing, the run
                // keeps its default font.
                if (previous.FontIndex != null)
                {
                    ushort? fontIndex = previous.FontIndex.GetValue();
                    if (fontIndex.HasValue)
                    {
                        FontPart font = readerHelper.GetSheetItem((int) previous.FontIndex.GetValue().Value);
                        if (font != null)
                        {
                            SpreadsheetStyleMapper2.ReadFont(font, run.Font, readerHelper);
                        }
                    }
                }
                richText.Runs.Add(run);
                previous = current;
                index++;
            }
            return richText;
        }
        /// <summary>
        /// Gives each cell the mapped style index and the workbook stylesheet. It is called for
        /// every cell record, whether or not a value was set.
        /// </summary>
        private static void ApplyCellStyle(Worksheet worksheet, CellSource cell, SpreadsheetStyleMapper readerHelper)
        {
            ushort? styleIndex = cell.GetRecord().GetStyleIndex();
            // A missing style index is passed to MapStyleIndex as a null nullable, not skipped.
            worksheet.Cells[(int) cell.GetRow().Value, (int) cell.GetColumn().Value].StyleIndex = new int?((int) readerHelper.MapStyleIndex(styleIndex));
            worksheet.Cells[(int) cell.GetRow().Value, (int) cell.GetColumn().Value].Stylesheet = worksheet.Workbook.StyleSheeet;
        }
        public void Dispose()
        {
        }
        public int Mode
        {
            get
            {
                return this.mode;
            }
            set
            {
                this.mode = value;
            }
        }
    }
	#endregion
