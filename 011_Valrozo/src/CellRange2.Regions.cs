/*
 * Supplies CellRange2's address, record and parsing helpers. Error names are mapped to codes for
 * ApplyText. FormatText and EvaluateNumber reuse the probe scan, where a BoundStub walks each cell
 * and yields one shared value or null/NaN. Coordinates are kept 1-based and converted to 0-based
 * for formula tokens, rectangles and row/column records. GetOrCreateItem fills a dictionary keyed
 * by 1-based index on demand. BuildCellList fills cellCache once, guarded by cacheLoaded. Label,
 * format code and hidden state come from cursor when it is set, else from FormatSource.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;

internal partial class CellRange2 : CellBase, IWorkbookReader, CellAddress, IColumnProvider, IDisposable
{
    private int ResolveNameIndex(string name)
    {
        // Null and empty names both throw ArgumentNullException with the parameter name "cell".
        if (name == null || name.Length == 0)
        {
            throw new ArgumentNullException("cell");
        }
        // The name is upper-cased and prefixed with '#' if needed, so "n/a" is looked up as
        // "#N/A".
        name = name.ToUpper();
        if (name[0] != '#')
        {
            name = '#' + name;
        }
        // The table is fetched twice, once for Contains and once for the indexer, and the entry is
        // unboxed as int. A name not in the table gives -1.
        if (ExcelReferenceParser.GetErrorCodes().Contains(name))
        {
            return (int) ExcelReferenceParser.GetErrorCodes()[name];
        }
        return -1;
    }

    private string FormatText(bool absolute)
    {
        // A multi-cell range whose current state is not Empty gives null without scanning. A
        // single cell always goes on.
        if (GetCurrentState() != CellKind.Empty && !IsSingleCell())
        {
            return null;
        }
        string text = null;
        if (IsSingleCell())
        {
            // A single cell is formatted only when its record is a CellBuffer that the engine
            // reports as having content; any other case gives null.
            CellBuffer record = GetRecord() as CellBuffer;
            if (record != null && engine.HasContent(record))
            {
                text = FormatRecordText(record, absolute);
            }
            return text;
        }
        BoundStub probe = new BoundStub(RowStore(), engine);
        probe.AssignBounds(FirstRow(), FirstColumn());
        // The probe is cast to CellRange2 to reach this private method, so each position takes the
        // single-cell path above.
        text = ((CellRange2) probe).FormatText(absolute);
        if (text == null)
        {
            return text;
        }
        int lastRow = GetRowStart();
        for (int row = FirstRow(); row <= lastRow; row++)
        {
            int lastColumn = GetColumnEnd();
            for (int column = FirstColumn(); column <= lastColumn; column++)
            {
                probe.AssignBounds(row, column);
                string other = ((CellRange2) probe).FormatText(absolute);
                if (text != other)
                {
                    text = null;
                    // Break leaves only the column loop; result is already null, and later rows
                    // cannot turn it back into text.
                    break;
                }
            }
        }
        return text;
    }

    private static long PackRowCol(int row, int column)
    {
        // The row goes in the upper 32 bits and the column is added into the lower ones. Row 3 and
        // column 5 give 3·2^32+5. GetRowPart reads the row back out.
        return ((long) row << 32) + column;
    }

    private int ParseInt(string text, bool isRow)
    {
        if (text == null)
        {
            // Null text means no bound was given and yields the sheet's maximum row or column.
            // Empty text yields the range's own first row or column.
            return isRow ? sheet.MaxRows() : sheet.MaxColumns();
        }
        int length = text.Length;
        if (length == 0)
        {
            return isRow ? FirstRow() : FirstColumn();
        }
        bool relative = false;
        // Brackets mark an offset from the range's start. For a row with FirstRow 10, "[-1]" gives
        // 9 and "4" gives 4.
        if (text[0] == '[' && text[length - 1] == ']')
        {
            text = text.Substring(1, length - 2);
            relative = true;
        }
        double number;
        // NumberStyles.Integer allows a sign and surrounding whitespace but no decimals or group
        // separators. Parsing to double and then range-checking makes out-of-range text throw
        // InvalidStateException.
        if (!double.TryParse(text, NumberStyles.Integer, (IFormatProvider) null, out number))
        {
            throw new InvalidStateException();
        }
        if (number < -2147483648.0 || number > 2147483647.0)
        {
            throw new InvalidStateException();
        }
        int value = (int) number;
        if (relative)
        {
            value = value + (isRow ? FirstRow() : FirstColumn());
        }
        return value;
    }

    public FormulaToken[] GetBorders()
    {
        FormulaToken token;
        int sheetIndex = sheet.IndexOfSheet(engine.GetName());
        if (!IsSingleCell())
        {
            // Range coordinates are 1-based and the tokens 0-based, hence the -1 on each. A
            // multi-cell range becomes an Area3D token, and a single cell a Reference3D token.
            token = ElementFactory2.Instance.CreateArea(TokenKind3.Area3D, sheetIndex, TopRow() - 1, LeftColumn() - 1,
                                                     GetRowStart() - 1, GetColumnEnd() - 1, (byte) 0, (byte) 0);
        }
        else
        {
            token = RangeFactory.Instance.CreateWithKind(TokenKind3.Reference3D, sheetIndex, TopRow() - 1, LeftColumn() - 1,
                                                 (byte) 0);
        }
        FormulaToken[] tokens = new FormulaToken[1];
        tokens[0] = token;
        return tokens;
    }

    FormulaToken[] IColumnProvider.GetColumns()
    {
        // The IColumnProvider view returns the same one-token array as GetBorders.
        return this.GetBorders();
    }

    public string TryRead(Hashtable names, out string sheetName)
    {
        // The out value is set to the engine's sheet name first. That name stays in place when
        // names is null or has no entry for it.
        sheetName = engine.GetName();
        if (names == null || !names.Contains(sheetName))
        {
            return this.SheetQualifiedAddress();
        }
        // With a mapping, the mapped name replaces the out value and is also used in the returned
        // address.
        sheetName = (string) names[sheetName];
        return Module.Decode("", 4) + sheetName.Replace(Module.Decode("", 4), Module.Decode("", 4)) +
               Module.Decode("", 4) + FormatAddress();
    }

    internal double EvaluateNumber()
    {
        double value = double.NaN;
        if (IsSingleCell())
        {
            // Each record kind is cast to its own record type: Date to FloatingValue, Percent to
            // DoubleRecord2 and Empty to CellBuffer. Any other kind leaves value as NaN.
            if (GetCurrentState() == CellKind.Date)
            {
                FloatingValue floating = (FloatingValue) this.GetRecord();
                return floating.ComputeValue();
            }
            if (GetCurrentState() == CellKind.Percent)
            {
                DoubleRecord2 record = (DoubleRecord2) this.GetRecord();
                return ((IMeasurable) record).IsFraction();
            }
            if (GetCurrentState() == CellKind.Empty)
            {
                CellBuffer buffer = (CellBuffer) this.GetRecord();
                value = buffer.NumericValue();
            }
            return value;
        }
        BoundStub probe = new BoundStub(this.RowStore(), engine);
        probe.AssignBounds(FirstRow(), FirstColumn());
        // A NaN first cell returns at once. Later cells must equal it exactly, and a later NaN
        // never does, so any mismatch gives NaN.
        value = probe.EvaluateNumber();
        if (double.IsNaN(value))
        {
            return value;
        }
        int lastRow = GetRowStart();
        for (int row = FirstRow(); row <= lastRow; row++)
        {
            int lastColumn = GetColumnEnd();
            for (int column = FirstColumn(); column <= lastColumn; column++)
            {
                probe.AssignBounds(row, column);
                double other = probe.EvaluateNumber();
                if (value != other)
                {
                    value = double.NaN;
                    break;
                }
            }
        }
        return value;
    }

    private string GetSourceText()
    {
        // cursor, when set, takes priority over FormatSource. GetFormatCode and IsHidden follow
        // the same rule.
        if (cursor != null)
        {
            return cursor.GetLabel();
        }
        return this.FormatSource().GetLabel();
    }

    internal static string FindCommonValue(IList items)
    {
        // An empty list gives null. Otherwise the first display text must equal every other's, and
        // each item must be a CellRange.
        int count = items.Count;
        if (count == 0)
        {
            return null;
        }
        CellRange range = (CellRange) items[0];
        string value = range.GetDisplayText();
        for (int i = 1; i < count; i++)
        {
            range = (CellRange) items[i];
            if (value != range.GetDisplayText())
            {
                return null;
            }
        }
        return value;
    }

    private CellHandle GetOrCreateItem(ValueKind kind, IDictionary items, int index, bool strict)
    {
        if (items == null)
        {
            throw new ArgumentNullException(Module.Decode("", 5));
        }
        // Indexes are 1-based, so 0 or below always throws, even when strict is false.
        if (index < 1)
        {
            throw new ArgumentOutOfRangeException(Module.Decode("", 5));
        }
        CellHandle item = null;
        // An existing entry is returned as is, whatever kind and strict say.
        if (items.Contains(index))
        {
            return (CellHandle) items[index];
        }
        // Any kind other than Integer builds a column record checked against MaxColumns. Integer
        // builds a row record checked against MaxRows. With strict false, an index past the limit
        // gives null instead of an exception.
        if (kind != ValueKind.Integer)
        {
            if (index > sheet.MaxColumns())
            {
                if (!strict)
                {
                    return null;
                }
                throw new ArgumentOutOfRangeException(Module.Decode("", 5));
            }
            CellData column = (CellData) RecordFactory2.Create(RecordKind2.ColumnInfo);
            // Stored 0-based: index 5 becomes position 4. Both the max size and the last column
            // are set to it, so the record covers that one column.
            ushort position = (ushort) (index - 1);
            column.SetMaxSize(position);
            column.SetLastColumn(position);
            column.SetStyleIndex((ushort) sheet.DefaultStyleIndex());
            item = column;
        }
        else
        {
            if (index > sheet.MaxRows())
            {
                if (!strict)
                {
                    return null;
                }
                throw new ArgumentOutOfRangeException(Module.Decode("", 5));
            }
            Header row = (Header) RecordFactory2.Create(RecordKind2.RowInfo);
            row.SetRowIndex((ushort) (index - 1));
            row.SetStyleIndex((ushort) sheet.DefaultStyleIndex());
            row.SetSectionIndex((ushort) engine.GetCurrentIndex());
            row.SetCollapsed(false);
            item = row;
        }
        // Adding the new record means a later call with the same index returns this object from
        // the dictionary.
        items.Add(index, item);
        return item;
    }

    internal static string FormatPacked(long key)
    {
        int row = GetRowPart(key);
        int column = LowWord(key);
        // The key is split back into row and column, the inverse of PackRowCol, and formatted as a
        // one-cell range with true as the last flag.
        return FormatRangeAddressRelative(row, column, row, column, true);
    }

    internal static Rectangle GetBounds(CellRange range, bool strict)
    {
        // A null range with strict false gets back this all -1 rectangle.
        Rectangle bounds = new Rectangle(-1, -1, -1, -1);
        if (range == null)
        {
            if (!strict)
            {
                return bounds;
            }
            throw new ArgumentNullException(Module.Decode("", 4));
        }
        bounds.Y = range.FirstRow();
        // Height and Width are end minus start, so a single cell has size 0. Rows 2..5 give Y=2
        // and Height=3.
        bounds.Height = range.GetRowStart() - bounds.Y;
        bounds.X = range.FirstColumn();
        bounds.Width = range.GetColumnEnd() - bounds.X;
        return bounds;
    }

    public Rectangle[] GetRegions()
    {
        Rectangle[] regions = new Rectangle[1];
        // FromLTRB takes the inclusive last column and row, so width and height are also end minus
        // start, in 0-based terms. A single cell gives an empty rectangle.
        regions[0] = Rectangle.FromLTRB(LeftColumn() - 1, this.TopRow() - 1, GetColumnEnd() - 1, GetRowStart() - 1);
        return regions;
    }

    public int Count2()
    {
        // Always 1, matching the single rectangle that GetRegions returns.
        return 1;
    }

    [DebuggerStepThrough]
    internal static int GetRowPart(long key)
    {
        // Casting to ulong before shifting makes the shift logical, so the high 32 bits come out
        // without sign extension.
        ulong bits = (ulong) key;
        return (int) (bits >> 32);
    }

    private CellHandle GetItemAt(int index)
    {
        // The 1-based index is converted to the engine's 0-based one, and true is always passed.
        return engine.GetSnapshot(index - 1, true);
    }

    private string GetFormatCode()
    {
        if (cursor != null)
        {
            return cursor.GetTitle();
        }
        int index = this.StyleIndex();
        // The index is tried as a style first. If there is none, it is used as a format index and
        // that format's ParentStyleIndex gives the style. Null comes back if that style is missing
        // too.
        CellStyle3 style = sheet.Styles().Find(index);
        if (style == null)
        {
            CellFormat5 format = sheet.Formats().Find(index);
            style = sheet.Styles().Find(format.ParentStyleIndex());
            if (style == null)
            {
                return null;
            }
        }
        return style.Name();
    }

    internal static string SplitSheetReference(ref string reference)
    {
        if (reference == null)
        {
            throw new ArgumentNullException(Module.Decode("", 13));
        }
        // Null throws ArgumentNullException and empty throws ArgumentException. Other text is
        // split on its first '!'.
        if (reference.Length == 0)
        {
            throw new ArgumentException(Module.Decode("", 13));
        }
        string sheetName = null;
        int separator = reference.IndexOf('!');
        // Without '!', null comes back and the reference is left unchanged.
        if (separator == -1)
        {
            return sheetName;
        }
        sheetName = reference.Substring(0, separator).Replace(Module.Decode("", 13), Module.Decode("", 13));
        // The reference is cut to the text after the first '!'. The text before it has already
        // gone through the Replace and becomes the sheet name.
        reference = reference.Substring(separator + 1, reference.Length - separator - 1);
        int length = sheetName.Length;
        // Surrounding single quotes are removed only when both ends have one.
        if (sheetName[0] == '\'' && sheetName[length - 1] == '\'')
        {
            sheetName = sheetName.Substring(1, length - 2);
        }
        return sheetName;
    }

    private bool IsHidden()
    {
        if (cursor != null)
        {
            return cursor.IsHidden();
        }
        return this.FormatSource().IsHidden();
    }

    internal static bool ContainsErrors(IList items)
    {
        if (items == null)
        {
            throw new ArgumentNullException(Module.Decode("", 16));
        }
        // Result is never changed, so the loop ends only by returning false at the first element
        // whose IsHidden is false. An empty list returns true.
        bool result = true;
        int count = items.Count;
        for (int i = 0; result && i < count; i++)
        {
            CellRange range = items[i] as CellRange;
            if (!range.IsHidden())
            {
                return false;
            }
        }
        return result;
    }

    public CellRange GetCell(ValueKind kind)
    {
        this.CheckDisposed();
        // GetCell is GetCellIn with flag false, and both reach ApplyToEachCell with true as its
        // middle argument.
        return this.GetCellIn(kind, false);
    }

    public CellRange GetCellIn(ValueKind kind, bool flag)
    {
        this.CheckDisposed();
        return this.ApplyToEachCell(kind, true, flag);
    }

    internal void BuildCellList()
    {
        // Once the cache is built, later calls return at once, keeping the list from the first
        // build.
        if (cacheLoaded)
        {
            return;
        }
        cellCache = new ArrayList();
        // When TopRow or LeftColumn is not positive, the cache stays empty but is still marked
        // loaded.
        if (this.TopRow() > 0 && LeftColumn() > 0)
        {
            int lastRow = GetRowStart();
            for (int row = this.TopRow(); row <= lastRow; row++)
            {
                int lastColumn = GetColumnEnd();
                for (int column = LeftColumn(); column <= lastColumn; column++)
                {
                    // engine.GetCell takes the column before the row. With rows in the outer loop,
                    // the cache is in row-major order.
                    cellCache.Add(engine.GetCell(column, row));
                }
            }
        }
        cacheLoaded = true;
    }

    public CellRange MergeWith(CellRange other)
    {
        this.CheckDisposed();
        // The result comes from engine.IntersectRegion, so it is the overlap of the two ranges.
        return engine.IntersectRegion((CellRange) this, other);
    }

    private bool TryClipRange(ref int first, ref int last, int index, CellSelector selector)
    {
        // A SectionIndex of 1 or less at first means there is nothing to widen, and the bounds are
        // kept.
        if (selector.Invoke(first).SectionIndex() <= 1)
        {
            return true;
        }
        int before = this.FindFirstMatchIndex(first, -1, index, selector);
        int after = this.FindFirstMatchIndex(last, 1, index, selector);
        // A search result of 0 or less counts as level 0 on that side.
        int beforeValue = before > 0 ? selector.Invoke(before).SectionIndex() : 0;
        int afterValue = after > 0 ? selector.Invoke(after).SectionIndex() : 0;
        // The lower of the two side levels wins, so if either side finds nothing, the bounds stay
        // as they are.
        int level = Math.Min(beforeValue, afterValue);
        if (level == 0)
        {
            return true;
        }
        int start = this.FindLastMatchIndex(first, -1, index, selector, level);
        int end = this.FindLastMatchIndex(last, 1, index, selector, level);
        int startValue = selector.Invoke(start).SectionIndex();
        // The bounds are widened to the outermost positions at that level. The result is whether
        // FindNextMatchIndex still finds a match between them at the start value.
        first = start;
        last = end;
        return this.FindNextMatchIndex(first, last, selector, startValue) != -1;
    }

    private void ApplyStyle(CellFormula formula, TileEventArgs args)
    {
        // Only Empty-state records are processed; they are taken to be CellBuffers with formula
        // tokens.
        if (GetCurrentState() != CellKind.Empty)
        {
            return;
        }
        CellBuffer buffer = (CellBuffer) this.GetRecord();
        FormulaToken[] tokens = buffer.GetTokens();
        int count = tokens.Length;
        for (int i = 0; i < count; i++)
        {
            FormulaToken token = tokens[i];
            if (token is Segment)
            {
                Segment segment = token as Segment;
                // Any Segment token is marked modified, whether or not its column changes below.
                buffer.SetModified(true);
                // A segment with SheetIndex 65535 skips the sheet and row test. Other segments
                // must be on a known sheet and on the event's row, with the stored 1-based row
                // compared to the 0-based args row.
                if (segment.SheetIndex() == 65535 ||
                    (sheet.ContainsSheet((int) segment.SheetIndex()) && args.GetRow() == segment.Row() - 1))
                {
                    segment.SetColumn((ushort) (args.GetColumn() + 1));
                }
            }
            if (token is ElementReference)
            {
                ElementReference reference = token as ElementReference;
                buffer.SetModified(true);
                if (args.GetRow() == reference.Index - 1)
                {
                    // Same 1-based conversion: the stored index is matched against the args row
                    // and replaced by the args column plus 1.
                    reference.Index = (ushort) (args.GetColumn() + 1);
                }
            }
        }
    }

    public SizeF MeasureText(string text)
    {
        this.CheckDisposed();
        // The layout must be an ItemWrapper3; measuring is delegated to the object it wraps.
        return (this.LayoutView().Layout() as ItemWrapper3).Wrapped().MeasureString(text);
    }

    public void Refresh()
    {
        // A plain refresh registers the range without the adjacency check.
        this.RefreshCore(false);
    }

    public void RefreshCore(bool force)
    {
        this.CheckDisposed();
        // Single cells are never registered in the range map.
        if (IsSingleCell())
        {
            return;
        }
        engine.GetRangeMap().Register(this, Toggle.On);
        if (force)
        {
            // Only a forced refresh also runs HasAdjacentConflict, and its result is not used.
            engine.HasAdjacentConflict(this);
        }
    }

    public CellRange UnionWith(CellRange other)
    {
        this.CheckDisposed();
        // The union is built by the engine from this range and other.
        return engine.Union((CellRange) this, other);
    }
}
