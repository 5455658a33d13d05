/*
 * Static converters move spreadsheet model objects (cells, columns, rows, fonts, number formats,
 * cell styles and cell formats) to and from record parts. The Read methods fill model objects from
 * parts and use SpreadsheetStyleMapper to turn color indexes into colors and to register fills and
 * borders. The Write and Convert methods go the other way and use StyleIndexer to get font, color,
 * string and format indexes. ReadCellFormat calls ReadFill, ReadCellBorder and ReadAlignment, and
 * WriteCellFormat calls the matching writers, so each pair must read and write the same bit
 * fields. The class keeps no state, so calls can come in any order.
 */
using Valrozo.Documents.Spreadsheets;
using System;
using System.Collections.Generic;
using System.Text;

internal class SpreadsheetStyleMapper2
{
    /// <summary>
    /// Copies the parsed sheet metadata into options. The efm value is always passed. efn, efo, efp
    /// and efq are passed only when present and nonzero. egl, efk and efy are always passed. efp
    /// and efq are widened to uint before they are passed.
    /// </summary>
    public static void WriteSheetMetadata(BiffRecord record, ObjectOptions options, SpreadsheetStyleMapper mapper)
    {
        // EnsureParsed runs before GetSpecification so the fields read below are populated; the
        // cast throws InvalidCastException if the specification is of another type.
        record.EnsureParsed();
        SheetMetadataRecord metadata = (SheetMetadataRecord)record.GetSpecification();
        // efm.a() must carry a value, because Nullable.Value throws when it is empty; a record
        // without it stops here before any other option is set.
        options.a(new Guid?(metadata.efm.a().Value));
        // A stored 0 counts as unset, so it never overwrites an option that already holds a value.
        if (metadata.efn != null && metadata.efn.a() != 0)
            options.b(metadata.efn.a());
        if (metadata.efo != null && metadata.efo.a() != 0)
            options.a(metadata.efo.a());
        if (metadata.efp != null && metadata.efp.a() != 0)
            options.d(new uint?((uint)metadata.efp.a().Value));
        if (metadata.efq != null && metadata.efq.a() != 0)
            options.b(new uint?((uint)metadata.efq.a().Value));
        options.a(metadata.egl.a());
        ushort? flags = metadata.efk.a();
        // A missing efk value is passed on as an empty uint? rather than as 0.
        options.e(flags.HasValue ? new uint?((uint)flags.Value) : new uint?());
        // The flag becomes true only for exactly 1; 0 or 2 give false, and a missing efy value
        // throws.
        options.k(new bool?(metadata.efy.a().Value == 1));
    }

    /// <summary>
    /// Builds a NamedNode from rich text. When runs exist, the name is the leading text followed by
    /// every run's text, and each run adds a child with its start offset and font index. Without
    /// runs, the plain text is used and HasChildren is set to 0.
    /// </summary>
    public static void ConvertRichText(RichText richText, out NamedNode node, StyleIndexer indexer)
    {
        node = new NamedNode();
        StringBuilder builder = new StringBuilder();
        string text = richText.Text;
        if (richText.Runs != null && richText.Runs.Count > 0)
        {
            if (text != null)
                builder.Append(text);
            node.Children = new List<ChildNode>();
            node.HasChildren.a(new byte?((byte)1));
            node.ChildCount.a(new ushort?((ushort)richText.Runs.Count));
            for (int index = 0; index < richText.Runs.Count; index++)
            {
                ChildNode run = new ChildNode();
                // The offset is the builder length before the run is appended. For Text "X" and
                // runs "ab" and "cde", the offsets are 1 and 3 and the name becomes "Xabcde".
                // Lengths above 65535 wrap in the ushort cast.
                run.a.a(new ushort?((ushort)builder.Length));
                // A run without a font gets font index 0 instead of a lookup.
                if (richText.Runs[index].Font != null)
                    run.b.a(new ushort?(indexer.FontIndex(richText.Runs[index].Font)));
                else
                    run.b.a(new ushort?((ushort)0));
                node.Children.Add(run);
                builder.Append(richText.Runs[index].Text);
            }
            // The concatenated string replaces text, so both the Unicode check and SetName see the
            // full run text.
            text = builder.ToString();
        }
        else
            node.HasChildren.a(new byte?((byte)0));
        // IsUnicode is set to 1 only when TextHelper.d returns true; otherwise it is left
        // untouched rather than set to 0.
        if (TextHelper.d(text))
            node.IsUnicode.a(new byte?((byte)1));
        node.SetName(text);
    }

    /// <summary>
    /// Turns one cell into a single cell record. The checks run in a fixed order: range, blank,
    /// formula, type inference, then a switch on the data type. The record stays null when the cell
    /// is out of range or its type is not one of the switch cases, so callers must handle null.
    /// </summary>
    public static void ConvertCell(Cell cell, out CellPart record, StyleIndexer indexer)
    {
        record = null;
        // A row above 65535 or a column above 255 cannot be stored in this record format, and the
        // cell is dropped. Both indexes must have values.
        if (cell.RowIndex.Value > 65535 || cell.ColumnIndex.Value > 255)
            return;
        ushort row = (ushort)cell.RowIndex.Value;
        ushort column = (ushort)cell.ColumnIndex.Value;
        // The blank check comes before the formula check, so a blank cell never produces a formula
        // record.
        if (cell.IsBlank())
        {
            BlankCellRecord blank = new BlankCellRecord(new BiffRecord(RecordFactory2.a.dh(513)));
            blank.c(new ushort?(row));
            blank.a(new ushort?(column));
            record = blank;
            return;
        }
        // A cell flagged as a formula but with empty formula text falls through to value handling.
        if (cell.HasFormula() && !string.IsNullOrEmpty(cell.Formula))
        {
            FormulaCellRecord formula = new FormulaCellRecord(new BiffRecord(RecordFactory2.a.dh(6)));
            // formula.d() is called before the token list is assigned into formula.c().
            formula.d();
            // The formula text is turned into tokens against indexer.WorkbookPart.
            List<Token2> tokens = FormulaConverter.ConvertText(cell.Formula, indexer.WorkbookPart);
            formula.c().ParsedTokens.a = tokens;
            formula.c(new ushort?(row));
            formula.a(new ushort?(column));
            record = formula;
            return;
        }
        // Inference writes the guessed type back into the caller's cell. For example, "" gives
        // String, "12.5" gives Number, "TRUE" gives Boolean and "abc" gives String.
        // double.TryParse uses the current culture, so text such as "1,5" may be read differently
        // on different machines.
        if (!cell.DataType.HasValue)
        {
            double number;
            if (string.IsNullOrEmpty(cell.Text))
                cell.DataType = new CellValueType?(CellValueType.String);
            else if (double.TryParse(cell.Text, out number))
                cell.DataType = new CellValueType?(CellValueType.Number);
            else if (string.Compare(cell.Text, "true", true) == 0 || string.Compare(cell.Text, "false", true) == 0)
                cell.DataType = new CellValueType?(CellValueType.Boolean);
            else
                cell.DataType = new CellValueType?(CellValueType.String);
        }
        // Data types not listed below fall out of the switch and leave record null.
        switch (cell.DataType.Value)
        {
            case CellValueType.Number:
            case CellValueType.Date:
                // Numbers and dates share one path. DateCellRecord.a, given the value, decides
                // which of the two records is built. cell.Number must have a value here, even when
                // the type was inferred from text.
                if (DateCellRecord.a(cell.Number.Value))
                {
                    DateCellRecord date = new DateCellRecord(new BiffRecord(RecordFactory2.a.dh(638)));
                    date.a(cell.Number);
                    date.c(new ushort?(row));
                    ((CellPart)date).a(new ushort?(column));
                    record = date;
                }
                else
                {
                    NumberCellRecord value = new NumberCellRecord(new BiffRecord(RecordFactory2.a.dh(515)));
                    value.a(cell.Number);
                    value.c(new ushort?(row));
                    ((CellPart)value).a(new ushort?(column));
                    record = value;
                }
                return;
            case CellValueType.Boolean:
                BoolCellRecord flag = new BoolCellRecord(new BiffRecord(RecordFactory2.a.dh(517)));
                flag.a(cell.Boolean);
                flag.c(new ushort?(row));
                ((CellPart)flag).a(new ushort?(column));
                record = flag;
                return;
            case CellValueType.SharedString:
            case CellValueType.String:
            case CellValueType.InlineString:
                // Empty text with a string type becomes a blank record, just as a blank cell does.
                if (!string.IsNullOrEmpty(cell.Text))
                {
                    StringCellRecord text = new StringCellRecord(new BiffRecord(RecordFactory2.a.dh(253)));
                    text.c(new ushort?(row));
                    ((CellPart)text).a(new ushort?(column));
                    // Rich text that has at least one run is stored through RichTextIndex.
                    // Otherwise the plain text is stored through SharedStringIndex, so runs on an
                    // empty run list are ignored.
                    if (cell.RichText != null && cell.RichText.Runs != null && cell.RichText.Runs.Count > 0)
                        text.a(new uint?(indexer.RichTextIndex(cell.RichText)));
                    else
                        text.a(new uint?(indexer.SharedStringIndex(cell.Text)));
                    record = text;
                }
                else
                {
                    BlankCellRecord blank = new BlankCellRecord(new BiffRecord(RecordFactory2.a.dh(513)));
                    blank.c(new ushort?(row));
                    blank.a(new ushort?(column));
                    record = blank;
                }
                return;
        }
    }

    public static void WriteColumn(ColumnPart record, Column column, SpreadsheetStyleMapper mapper)
    {
    }

    /// <summary>
    /// Builds a column record that covers exactly one column. Both column bounds are set to the
    /// same index. Each optional property is written only when it has a value, and booleans are
    /// written as 1 or 0.
    /// </summary>
    public static void ConvertColumn(Column column, out ColumnPart record, StyleIndexer indexer)
    {
        record = null;
        ColumnPart part = new ColumnPart(new BiffRecord(RecordFactory2.a.dh(125)));
        if (column.Width.HasValue && column.Width.Value > 0d)
        {
            // Width is stored in 1/256 units. For example, 8.43 gives 2158.08, and
            // Convert.ToUInt16 rounds this to 2158 (halves round to even). 300 gives 76800, which
            // is clamped to 65535. A zero or negative width is not written at all.
            double width = column.Width.Value * 256d;
            if (width < 65535d)
                part.a(new ushort?(System.Convert.ToUInt16(width)));
            else
                part.a(new ushort?((ushort)65535));
        }
        if (column.Hidden.HasValue)
            part.d(new byte?(column.Hidden.Value ? (byte)1 : (byte)0));
        if (column.OutlineLevel.HasValue)
            part.c(column.OutlineLevel);
        if (column.CustomWidth.HasValue)
            part.a(new byte?(column.CustomWidth.Value ? (byte)1 : (byte)0));
        if (column.BestFit.HasValue)
            part.e(new byte?(column.BestFit.Value ? (byte)1 : (byte)0));
        if (column.Phonetic.HasValue)
            part.b(new byte?(column.Phonetic.Value ? (byte)1 : (byte)0));
        // The cell format is written only as an index taken from the indexer.
        if (column.CellFormat != null)
            part.d(new ushort?(indexer.CellFormatIndex(column.CellFormat)));
        // ColumnIndex must have a value; indexes above 65535 wrap in the ushort cast.
        part.c(new ushort?((ushort)column.ColumnIndex.Value));
        part.b(new ushort?((ushort)column.ColumnIndex.Value));
        record = part;
    }

    /// <summary>
    /// Superscript maps to 1 and Subscript to 2. Every other value, including null, gives 0, so the
    /// result is never null.
    /// </summary>
    public static ushort? VerticalRunToCode(VerticalAlignmentRunType? alignment)
    {
        if (alignment.HasValue)
        {
            switch (alignment.Value)
            {
                case VerticalAlignmentRunType.Superscript:
                    return new ushort?((ushort)1);
                case VerticalAlignmentRunType.Subscript:
                    return new ushort?((ushort)2);
            }
        }
        return new ushort?((ushort)0);
    }

    /// <summary>
    /// Reverse of VerticalRunToCode, reading the code through the ShortMode enum. A null or
    /// unlisted code gives Baseline, never null.
    /// </summary>
    public static VerticalAlignmentRunType? CodeToVerticalRun(ushort? code)
    {
        if (code.HasValue)
        {
            switch ((ShortMode)code.Value)
            {
                case ShortMode.Mode2:
                    return new VerticalAlignmentRunType?(VerticalAlignmentRunType.Subscript);
                case ShortMode.Mode1:
                    return new VerticalAlignmentRunType?(VerticalAlignmentRunType.Superscript);
            }
        }
        return new VerticalAlignmentRunType?(VerticalAlignmentRunType.Baseline);
    }

    /// <summary>
    /// Reads the code through SmallFlags. A null or unlisted code gives None, so callers never
    /// receive null.
    /// </summary>
    public static UnderlineType? CodeToUnderlineType(byte? code)
    {
        if (code.HasValue)
        {
            switch ((SmallFlags)code.Value)
            {
                case SmallFlags.Flag1:
                    return new UnderlineType?(UnderlineType.Single);
                case SmallFlags.Flag33:
                    return new UnderlineType?(UnderlineType.SingleAccounting);
                case SmallFlags.Flag2:
                    return new UnderlineType?(UnderlineType.Double);
                case SmallFlags.Flag34:
                    return new UnderlineType?(UnderlineType.DoubleAccounting);
            }
        }
        return new UnderlineType?(UnderlineType.None);
    }

    /// <summary>
    /// Writing side of CodeToUnderlineType. None, null and any unlisted value all give 0.
    /// </summary>
    public static byte? UnderlineTypeToCode(UnderlineType? underline)
    {
        if (underline.HasValue)
        {
            switch (underline.Value)
            {
                case UnderlineType.Single:
                    return new byte?((byte)1);
                case UnderlineType.Double:
                    return new byte?((byte)2);
                case UnderlineType.SingleAccounting:
                    return new byte?((byte)33);
                case UnderlineType.DoubleAccounting:
                    return new byte?((byte)34);
            }
        }
        return new byte?((byte)0);
    }

    /// <summary>
    /// Copies a font part into a Font. Most fields are copied as they are. Family and charset are
    /// widened, and the color is looked up only when a color index is present.
    /// </summary>
    public static void ReadFont(FontPart part, Font font, SpreadsheetStyleMapper mapper)
    {
        font.FontSize = part.i();
        font.FontName = part.e();
        byte? family = part.n();
        if (family.HasValue)
            font.FontFamilyNumbering = new int?(family.Value > 5 ? 5 : (int)family.Value);
        font.Italic = part.b();
        font.FontCharSet = part.l().HasValue ? new int?((int)part.l().GetValueOrDefault()) : new int?();
        font.Outline = part.a();
        font.Shadow = part.o();
        font.Strike = part.c();
        font.Bold = part.j();
        // The helper conversions turn missing codes into None and Baseline instead of leaving them
        // null.
        font.Underline = CodeToUnderlineType(part.p());
        font.VerticalTextAlignment = CodeToVerticalRun(part.g());
        if (part.f().HasValue)
            font.Color = mapper.FromColorIndex((int)part.f().Value);
    }

    /// <summary>
    /// Writes a Font into a font part. Name, family, charset and the style flags are written only
    /// when set. Size, underline, vertical alignment and color index are always written, so a
    /// missing underline is written as 0.
    /// </summary>
    public static void WriteFont(Font font, FontPart part, StyleIndexer indexer)
    {
        part.a(font.FontSize);
        if (font.FontName != null)
            part.a(font.FontName);
        if (font.FontFamilyNumbering.HasValue)
            part.c(new byte?((byte)font.FontFamilyNumbering.Value));
        if (font.Italic.HasValue)
            part.f(font.Italic);
        if (font.FontCharSet.HasValue)
            part.a(new byte?((byte)font.FontCharSet.Value));
        if (font.Outline.HasValue)
            part.c(font.Outline);
        if (font.Shadow.HasValue)
            part.g(font.Shadow);
        if (font.Strike.HasValue)
            part.a(font.Strike);
        if (font.Bold.HasValue)
            part.e(font.Bold);
        part.b(UnderlineTypeToCode(font.Underline));
        part.a(VerticalRunToCode(font.VerticalTextAlignment));
        // The color index is requested from the indexer even when font.Color is null.
        part.c(new ushort?((ushort)indexer.ColorIndex(font.Color)));
    }

    public static void ReadNumberingFormat(NumberFormatRecord2 record, NumberingFormat format)
    {
        // The format code and id are copied as read; a missing id stays null.
        format.FormatCode = record.b();
        format.NumberFormatId = record.a().HasValue ? new int?((int)record.a().GetValueOrDefault()) : new int?();
    }

    /// <summary>
    /// The format code is always written, even when it is null. The id is written only when present
    /// and is truncated to ushort.
    /// </summary>
    public static void WriteNumberingFormat(NumberingFormat format, NumberFormatRecord2 record)
    {
        record.a(format.FormatCode);
        if (!format.NumberFormatId.HasValue)
            return;
        record.a(new ushort?((ushort)format.NumberFormatId.Value));
    }

    /// <summary>
    /// Copies a row record into a Row. Flags are only ever set to true: a zero or missing flag
    /// leaves the Row property as it was, which is null on a fresh Row.
    /// </summary>
    public static void ReadRow(Column2 record, Valrozo.Documents.Spreadsheets.Row row, SpreadsheetStyleMapper mapper)
    {
        if (record.d().HasValue)
        {
            // RowHeightDecoder turns the stored value into a height. CustomHeight is looked at
            // only when a height is present.
            row.Height = new double?(new RowHeightDecoder(record.d().Value).a());
            byte? customHeight = record.e();
            if (customHeight.HasValue && customHeight.Value > 0)
                row.CustomHeight = new bool?(true);
        }
        byte? hidden = record.m();
        if (hidden.HasValue && hidden.Value > 0)
            row.Hidden = new bool?(true);
        byte? outlineLevel = record.h();
        if (outlineLevel.HasValue && outlineLevel.Value > 0)
            row.OutlineLevel = new byte?(outlineLevel.Value);
        byte? customFormat = record.g();
        if (customFormat.HasValue && customFormat.Value > 0)
            row.CustomFormat = new bool?(true);
        byte? thickTop = record.a();
        if (thickTop.HasValue && thickTop.Value > 0)
            row.ThickTop = new bool?(true);
        byte? thickBottom = record.f();
        if (thickBottom.HasValue && thickBottom.Value > 0)
            row.ThickBot = new bool?(true);
        ushort? firstColumn = record.l();
        ushort? lastColumn = record.c();
        row.FirstColumnIndex = firstColumn.HasValue ? new int?((int)firstColumn.Value) : new int?();
        row.LastColumnIndex = lastColumn.HasValue ? new int?((int)lastColumn.Value) : new int?();
        // A span is built only when the first column is below the last. The first index is shifted
        // up by one and the last is used as stored: first 0 and last 5 give "1:5". Equal values
        // give no span.
        if (firstColumn.HasValue && lastColumn.HasValue && firstColumn.Value < lastColumn.Value)
        {
            row.Spans = new List<string>();
            row.Spans.Add(string.Format("{0}:{1}", firstColumn.Value + 1, lastColumn.Value));
        }
        ushort? styleIndex = record.k();
        if (!styleIndex.HasValue)
            return;
        // The stored style index is translated through the mapper, and the row also gets the
        // workbook's style sheet so the index can be resolved.
        row.StyleIndex = new int?((int)mapper.MapStyleIndex(styleIndex));
        row.StyleSheet = mapper.CurrentWorkbook.StyleSheeet;
    }

    /// <summary>
    /// Writes a Row into a row record. Each property is written only when set, with booleans as 1
    /// or 0. record.c takes the height as ushort? and ThickTop as byte?, and the argument type
    /// picks which one is called.
    /// </summary>
    public static void WriteRow(Valrozo.Documents.Spreadsheets.Row row, Column2 record, StyleIndexer indexer)
    {
        if (row.Height.HasValue)
            record.c(new ushort?((ushort)new RowHeightConverter(row.Height.Value).a()));
        if (row.CustomHeight.HasValue)
            record.h(new byte?(row.CustomHeight.Value ? (byte)1 : (byte)0));
        if (row.Hidden.HasValue)
            record.f(new byte?(row.Hidden.Value ? (byte)1 : (byte)0));
        if (row.OutlineLevel.HasValue)
            record.a(new byte?(row.OutlineLevel.Value));
        if (row.CustomFormat.HasValue)
            record.b(new byte?(row.CustomFormat.Value ? (byte)1 : (byte)0));
        if (row.ThickTop.HasValue)
            record.c(new byte?(row.ThickTop.Value ? (byte)1 : (byte)0));
        if (!row.ThickBot.HasValue)
            return;
        record.d(new byte?(row.ThickBot.Value ? (byte)1 : (byte)0));
    }

    /// <summary>
    /// Copies a cell style part into a CellStyle. The name is copied only when present. The format
    /// id is shifted down by one. The built-in id is copied only when the built-in flag is true.
    /// </summary>
    public static void ReadCellStyle(CellStylePart part, CellStyle style, SpreadsheetStyleMapper mapper)
    {
        if (part.c() != null)
            style.Name = part.c();
        ushort? formatId = part.e();
        if (formatId.HasValue)
        {
            // A stored 5 becomes 4, while 1 and 0 both become 0. WriteCellStyle adds one back, so
            // a stored 0 is written out as 1.
            if (formatId.Value > 1)
                style.FormatId = new uint?((uint)formatId.Value - 1U);
            else
                style.FormatId = new uint?(0U);
        }
        bool? builtin = part.f();
        if (builtin.HasValue && builtin.Value)
        {
            byte? builtinId = part.b();
            if (builtinId.HasValue)
                style.BuiltinId = new uint?((uint)builtinId.Value);
            // CustomBuiltin becomes true whenever the flag is set, even when no built-in id is
            // present.
            style.CustomBuiltin = new bool?(true);
        }
    }

    /// <summary>
    /// Writes a CellStyle into a part. The format id is shifted up by one, and the built-in data is
    /// written only for custom built-in styles.
    /// </summary>
    public static void WriteCellStyle(CellStyle style, CellStylePart part, StyleIndexer indexer)
    {
        if (style.Name != null)
            part.a(style.Name);
        // FormatId 4 is written as 5; a missing FormatId is written as 0.
        if (style.FormatId.HasValue)
            part.a(new ushort?((ushort)(style.FormatId.Value + 1U)));
        else
            part.a(new ushort?((ushort)0));
        // Built-in data is written only when CustomBuiltin is true and BuiltinId is present.
        if (!style.CustomBuiltin.HasValue || !style.CustomBuiltin.Value)
            return;
        if (!style.BuiltinId.HasValue)
            return;
        part.d();
        // part.d() has already been called at this point, so ids above 9 get that call but no id
        // byte.
        if (style.BuiltinId.Value > 9U)
            return;
        part.a(new byte?((byte)style.BuiltinId.Value));
    }

    /// <summary>
    /// Copies a cell format part into a CellFormat. It calls ReadFill, ReadCellBorder and
    /// ReadAlignment and registers the fill and border with the mapper to get their ids.
    /// </summary>
    public static void ReadCellFormat(CellFormatPart part, Valrozo.Documents.Spreadsheets.CellFormat format, SpreadsheetStyleMapper mapper)
    {
        ushort? numberFormatId = part.h();
        format.NumberFormatId = numberFormatId.HasValue ? new int?((int)numberFormatId.Value) : new int?();
        ushort? fontId = part.j();
        if (fontId.HasValue)
        {
            // 0 to 3 are kept as they are. 5 to 1022 are shifted down by one (5 becomes 4 and 1022
            // becomes 1021). A stored 4, or any value above 1022, becomes 0.
            if (fontId.Value < 4)
                format.FontId = new int?((int)fontId.Value);
            else if (fontId.Value > 4 && fontId.Value <= 1022)
                format.FontId = new int?((int)fontId.Value - 1);
            else
                format.FontId = new int?(0);
        }
        // FormatId is read only when part.a() returns false.
        if (!part.a())
        {
            ushort? formatId = part.k();
            format.FormatId = formatId.HasValue ? new int?((int)formatId.Value) : new int?();
        }
        Fill fill;
        // ReadFill leaves fill null unless the pattern code is in range; only then are FillId and
        // ApplyFill set.
        ReadFill(part, out fill, mapper);
        if (fill != null)
        {
            format.FillId = mapper.GetFillIndex(fill);
            format.ApplyFill = new bool?(true);
        }
        // A border is always built and registered, even when no side is set, so every format gets
        // a BorderId.
        CellBorder border = new CellBorder();
        ReadCellBorder(part, border, mapper);
        format.BorderId = mapper.GetBorderIndex(border);
        Valrozo.Documents.Spreadsheets.Alignment alignment = new Valrozo.Documents.Spreadsheets.Alignment();
        ReadAlignment(part, alignment);
        // The alignment is attached only when at least one of its values was read; otherwise
        // format.Alignment keeps its previous value.
        if (!alignment.HasAnyValue())
            return;
        format.Alignment = alignment;
    }

    /// <summary>
    /// Writes a CellFormat into a part: number format id, font id, format id, then fill, border and
    /// alignment through their writers.
    /// </summary>
    public static void WriteCellFormat(Valrozo.Documents.Spreadsheets.CellFormat format, CellFormatPart part, StyleIndexer indexer)
    {
        // A missing NumberFormatId leaves the field unwritten, while a missing FontId is written
        // as 0.
        if (format.NumberFormatId.HasValue)
            part.b(new ushort?((ushort)format.NumberFormatId.Value));
        if (format.FontId.HasValue)
        {
            int fontId = format.FontId.Value;
            // This is the inverse of the mapping in ReadCellFormat: ids 0 to 3 are written as they
            // are and ids 4 to 1021 are written one higher (4 becomes 5). Ids of 1022 or more are
            // written as 0, so such a font does not round-trip.
            if (fontId < 4)
                part.c(new ushort?((ushort)fontId));
            else if (fontId >= 4 && fontId < 1022)
                part.c(new ushort?((ushort)(fontId + 1)));
            else
                part.c(new ushort?((ushort)0));
        }
        else
            part.c(new ushort?((ushort)0));
        if (format.FormatId.HasValue)
        {
            part.a(new ushort?((ushort)format.FormatId.Value));
            // part.a(false) is called only when a FormatId is written; ReadCellFormat reads
            // FormatId back only when part.a() is false.
            part.a(false);
        }
        // Fill, border and alignment are passed on even when null. WriteFill then writes pattern
        // 0, and the other two writers return without changes.
        WriteFill(format.Fill, part, indexer);
        WriteCellBorder(format.Border, part, indexer);
        WriteAlignment(format.Alignment, part, indexer);
    }

    /// <summary>
    /// Fills alignment from the bit fields of part.i(). Each field is optional. Only nonzero values
    /// are taken, so boolean settings can only become true.
    /// </summary>
    public static void ReadAlignment(CellFormatPart part, Valrozo.Documents.Spreadsheets.Alignment alignment)
    {
        CellFormat2 format = part.i();
        if (format == null)
            return;
        byte? value;
        if (format.WrapText != null)
        {
            value = format.WrapText.a();
            if (value.HasValue && value.Value != 0)
                alignment.WrapText = new bool?(true);
        }
        if (format.HorizontalAlign != null)
        {
            value = format.HorizontalAlign.a();
            if (value.HasValue)
            {
                // Only codes that are members of the listed Status cases set Horizontal; any other
                // code leaves it unset. The code is cast numerically to HorizontalAlignmentType.
                switch ((Status)value.Value)
                {
                    case Status.c:
                    case Status.d:
                    case Status.e:
                    case Status.f:
                    case Status.g:
                    case Status.h:
                    case Status.i:
                        alignment.Horizontal = new HorizontalAlignmentType?((HorizontalAlignmentType)value.Value);
                        break;
                }
            }
        }
        if (format.VerticalAlign != null)
        {
            value = format.VerticalAlign.a();
            if (value.HasValue)
            {
                // Only VerticalAlignmentCode a, b, d and e set Vertical; c and any other code are
                // ignored.
                switch ((VerticalAlignmentCode)value.Value)
                {
                    case VerticalAlignmentCode.a:
                    case VerticalAlignmentCode.b:
                    case VerticalAlignmentCode.d:
                    case VerticalAlignmentCode.e:
                        alignment.Vertical = new VerticalAlignmentType?((VerticalAlignmentType)value.Value);
                        break;
                }
            }
        }
        if (format.JustifyLast != null)
        {
            value = format.JustifyLast.a();
            if (value.HasValue && value.Value != 0)
                alignment.JustifyLastLine = new bool?(true);
        }
        // The Indent field feeds ShrinkToFit, Reserved0 feeds TextRotation and Rotation feeds
        // Indent. WriteAlignment uses the same pairing, so these values round-trip.
        if (format.Indent != null)
        {
            value = format.Indent.a();
            if (value.HasValue && value.Value != 0)
                alignment.ShrinkToFit = new bool?(true);
        }
        if (format.Reserved0 != null)
        {
            value = format.Reserved0.a();
            if (value.HasValue && value.Value != 0)
                alignment.TextRotation = new int?((int)value.Value);
        }
        if (format.Rotation != null)
        {
            value = format.Rotation.a();
            if (value.HasValue && value.Value != 0)
                alignment.Indent = new int?((int)value.Value);
        }
        if (format.TextDirection == null)
            return;
        value = format.TextDirection.a();
        if (value.HasValue && value.Value != 0)
            alignment.ReadingOrder = new int?((int)value.Value);
    }

    /// <summary>
    /// Writes an Alignment into the bit fields of part.i(). Each value is written only when set,
    /// and a null alignment writes nothing.
    /// </summary>
    public static void WriteAlignment(Valrozo.Documents.Spreadsheets.Alignment alignment, CellFormatPart part, StyleIndexer indexer)
    {
        if (alignment == null)
            return;
        // WrapText, HorizontalAlign, Reserved0, Rotation and TextDirection get new BitFlag
        // objects.
        if (alignment.WrapText.HasValue)
            part.i().WrapText = new BitFlag(alignment.WrapText);
        if (alignment.Horizontal.HasValue)
            part.i().HorizontalAlign = new BitFlag(new ushort?((ushort)alignment.Horizontal.Value));
        // VerticalAlign, JustifyLast and Indent are updated through a() on the objects already
        // held by part.i(), so those objects must be non-null.
        if (alignment.Vertical.HasValue)
            part.i().VerticalAlign.a(new byte?((byte)alignment.Vertical.Value));
        if (alignment.JustifyLastLine.HasValue)
            part.i().JustifyLast.a(new byte?(alignment.JustifyLastLine.Value ? (byte)1 : (byte)0));
        if (alignment.ShrinkToFit.HasValue)
            part.i().Indent.a(new byte?(alignment.ShrinkToFit.Value ? (byte)1 : (byte)0));
        if (alignment.TextRotation.HasValue)
            part.i().Reserved0 = new BitFlag(alignment.TextRotation);
        if (alignment.Indent.HasValue)
            part.i().Rotation = new BitFlag(alignment.Indent);
        if (!alignment.ReadingOrder.HasValue)
            return;
        part.i().TextDirection = new BitFlag(alignment.ReadingOrder);
    }

    /// <summary>
    /// Reads the pattern fill from part.i(). The fill stays null when part.i() or ProtectionFlags
    /// is missing, or when the pattern code is not one of the listed members.
    /// </summary>
    public static void ReadFill(CellFormatPart part, out Fill fill, SpreadsheetStyleMapper mapper)
    {
        fill = null;
        if (part.i() == null || part.i().ProtectionFlags == null)
            return;
        // ProtectionFlags.a() must hold a value. Index1 to Index18 create a fill; Index0 and any
        // other code give null.
        switch ((ShapeIndex)part.i().ProtectionFlags.a().Value)
        {
            case ShapeIndex.Index1:
            case ShapeIndex.Index2:
            case ShapeIndex.Index3:
            case ShapeIndex.Index4:
            case ShapeIndex.Index5:
            case ShapeIndex.Index6:
            case ShapeIndex.Index7:
            case ShapeIndex.Index8:
            case ShapeIndex.Index9:
            case ShapeIndex.Index10:
            case ShapeIndex.Index11:
            case ShapeIndex.Index12:
            case ShapeIndex.Index13:
            case ShapeIndex.Index14:
            case ShapeIndex.Index15:
            case ShapeIndex.Index16:
            case ShapeIndex.Index17:
            case ShapeIndex.Index18:
                fill = new Fill();
                PatternFill patternFill = new PatternFill();
                patternFill.PatternType = new PatternType?((PatternType)part.i().ProtectionFlags.a().Value);
                // RightColor becomes the background and LeftColor the foreground, the same pairing
                // WriteFill uses. Both color fields must hold values.
                patternFill.BackgroundColor = mapper.FromColorIndex((int)part.i().RightColor.a().Value);
                patternFill.ForegroundColor = mapper.FromColorIndex((int)part.i().LeftColor.a().Value);
                fill.PatternFill = patternFill;
                break;
        }
    }

    /// <summary>
    /// Writes a pattern fill into part.i(). Pattern type and colors are written in steps, and each
    /// missing piece ends the method early.
    /// </summary>
    public static void WriteFill(Fill fill, CellFormatPart part, StyleIndexer indexer)
    {
        // A missing fill or pattern writes pattern code 0.
        if (fill == null || fill.PatternFill == null)
        {
            part.i().ProtectionFlags = new BitFlag(new byte?((byte)0));
            return;
        }
        // A pattern fill without a type leaves the part unchanged.
        if (!fill.PatternFill.PatternType.HasValue)
            return;
        part.i().ProtectionFlags = new BitFlag(new byte?((byte)fill.PatternFill.PatternType.Value));
        // For pattern None, only the type is written and the colors are skipped.
        if (fill.PatternFill.PatternType.Value == PatternType.None)
            return;
        if (fill.PatternFill.BackgroundColor != null)
            part.i().RightColor = new BitFlag(new int?(indexer.ColorIndex(fill.PatternFill.BackgroundColor)));
        if (fill.PatternFill.ForegroundColor == null)
            return;
        part.i().LeftColor = new BitFlag(new int?(indexer.ColorIndex(fill.PatternFill.ForegroundColor)));
    }

    /// <summary>
    /// Writes the diagonal, top, bottom, left and right borders into part.i(). It uses the same
    /// field pairs that ReadCellBorder reads, and a null border writes nothing.
    /// </summary>
    public static void WriteCellBorder(CellBorder border, CellFormatPart part, StyleIndexer indexer)
    {
        if (border == null)
            return;
        // Both diagonals give 3, down only gives 1, up only gives 2, and neither gives 0. A null
        // flag counts as false.
        if (border.DiagonalDown.GetValueOrDefault() && border.DiagonalUp.GetValueOrDefault())
            part.i().TopStyle.a(new byte?((byte)3));
        else if (border.DiagonalDown.GetValueOrDefault())
            part.i().TopStyle.a(new byte?((byte)1));
        else if (border.DiagonalUp.GetValueOrDefault())
            part.i().TopStyle.a(new byte?((byte)2));
        else
            part.i().TopStyle.a(new byte?((byte)0));
        if (border.DiagonalBorder != null)
        {
            // Styles and color indexes are cast to byte, so a color index above 255 keeps only its
            // low 8 bits.
            if (border.DiagonalBorder.Style.HasValue)
                part.i().IndentLevel.a(new byte?((byte)border.DiagonalBorder.Style.Value));
            if (border.DiagonalBorder.Color != null)
                part.i().DiagonalBorderStyle.a(new byte?((byte)indexer.ColorIndex(border.DiagonalBorder.Color)));
        }
        if (border.TopBorder != null)
        {
            if (border.TopBorder.Style.HasValue)
                part.i().BackColor.a(new byte?((byte)border.TopBorder.Style.Value));
            if (border.TopBorder.Color != null)
                part.i().BottomStyle.a(new byte?((byte)indexer.ColorIndex(border.TopBorder.Color)));
        }
        if (border.BottomBorder != null)
        {
            if (border.BottomBorder.Style.HasValue)
                part.i().FillGradient.a(new byte?((byte)border.BottomBorder.Style.Value));
            if (border.BottomBorder.Color != null)
                part.i().DiagonalStyle.a(new byte?((byte)indexer.ColorIndex(border.BottomBorder.Color)));
        }
        if (border.LeftBorder != null)
        {
            if (border.LeftBorder.Style.HasValue)
                part.i().FillPattern.a(new byte?((byte)border.LeftBorder.Style.Value));
            if (border.LeftBorder.Color != null)
                part.i().LeftStyle.a(new byte?((byte)indexer.ColorIndex(border.LeftBorder.Color)));
        }
        if (border.RightBorder == null)
            return;
        if (border.RightBorder.Style.HasValue)
            part.i().ForeColor.a(new byte?((byte)border.RightBorder.Style.Value));
        if (border.RightBorder.Color == null)
            return;
        part.i().RightStyle.a(new byte?((byte)indexer.ColorIndex(border.RightBorder.Color)));
    }

    /// <summary>
    /// Reads borders from part.i(). Each side is created only when its style code is nonzero, and
    /// its color comes from the paired field through the mapper.
    /// </summary>
    public static void ReadCellBorder(CellFormatPart part, CellBorder border, SpreadsheetStyleMapper mapper)
    {
        CellFormat2 format = part.i();
        if (format == null)
            return;
        byte? value;
        if (format.TopStyle != null)
        {
            value = format.TopStyle.a();
            if (value.HasValue && value.Value != 0)
            {
                // A code outside 1 to 3 sets no direction but still creates the DiagonalBorder
                // below.
                switch (value.Value)
                {
                    case 1:
                        border.DiagonalDown = new bool?(true);
                        break;
                    case 2:
                        border.DiagonalUp = new bool?(true);
                        break;
                    case 3:
                        border.DiagonalUp = new bool?(true);
                        border.DiagonalDown = new bool?(true);
                        break;
                }
                // IndentLevel and DiagonalBorderStyle must hold values once a diagonal code is
                // present.
                border.DiagonalBorder = new Border()
                {
                    Style = new BorderStyleType?((BorderStyleType)format.IndentLevel.a().Value),
                    Color = mapper.FromColorIndex((int)format.DiagonalBorderStyle.a().Value)
                };
            }
        }
        if (format.BackColor != null)
        {
            value = format.BackColor.a();
            // The color field paired with a nonzero style must hold a value, or Nullable.Value
            // throws.
            if (value.HasValue && value.Value != 0)
            {
                border.TopBorder = new Border()
                {
                    Style = new BorderStyleType?((BorderStyleType)value.Value),
                    Color = mapper.FromColorIndex((int)format.BottomStyle.a().Value)
                };
            }
        }
        if (format.FillGradient != null)
        {
            value = format.FillGradient.a();
            if (value.HasValue && value.Value != 0)
            {
                border.BottomBorder = new Border()
                {
                    Style = new BorderStyleType?((BorderStyleType)value.Value),
                    Color = mapper.FromColorIndex((int)format.DiagonalStyle.a().Value)
                };
            }
        }
        if (format.FillPattern != null)
        {
            value = format.FillPattern.a();
            if (value.HasValue && value.Value != 0)
            {
                border.LeftBorder = new Border()
                {
                    Style = new BorderStyleType?((BorderStyleType)value.Value),
                    Color = mapper.FromColorIndex((int)format.LeftStyle.a().Value)
                };
            }
        }
        if (format.ForeColor == null)
            return;
        value = format.ForeColor.a();
        if (!value.HasValue || value.Value == 0)
            return;
        border.RightBorder = new Border()
        {
            Style = new BorderStyleType?((BorderStyleType)value.Value),
            Color = mapper.FromColorIndex((int)format.RightStyle.a().Value)
        };
    }

    /// <summary>
    /// Maps the 19 pattern members Index0 to Index18 to fill pattern names. Index0 and any unlisted
    /// value return "none".
    /// </summary>
    public static string FillPatternToName(ShapeIndex pattern)
    {
        switch (pattern)
        {
            case ShapeIndex.Index0:
                return "none";
            case ShapeIndex.Index1:
                return "solid";
            case ShapeIndex.Index2:
                return "mediumGray";
            case ShapeIndex.Index3:
                return "darkGray";
            case ShapeIndex.Index4:
                return "lightGray";
            case ShapeIndex.Index5:
                return "darkHorizontal";
            case ShapeIndex.Index6:
                return "darkVertical";
            case ShapeIndex.Index7:
                return "darkDown";
            case ShapeIndex.Index8:
                return "darkUp";
            case ShapeIndex.Index9:
                return "darkGrid";
            case ShapeIndex.Index10:
                return "darkTrellis";
            case ShapeIndex.Index11:
                return "lightHorizontal";
            case ShapeIndex.Index12:
                return "lightVertical";
            case ShapeIndex.Index13:
                return "lightDown";
            case ShapeIndex.Index14:
                return "lightUp";
            case ShapeIndex.Index15:
                return "lightGrid";
            case ShapeIndex.Index16:
                return "lightTrellis";
            case ShapeIndex.Index17:
                return "gray125";
            case ShapeIndex.Index18:
                return "gray0625";
            default:
                return "none";
        }
    }
}
