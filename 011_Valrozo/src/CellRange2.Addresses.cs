/*
 * Answers value lookups on a cell range and builds and parses cell addresses. A single-cell range
 * answers a lookup by testing its own value. A wider range hands the search to the engine and
 * returns the first range it finds, or null. Static helpers convert between 1-based column numbers
 * and letters, and build A1, absolute or R1C1 strings. Most public members call l() before reading
 * any range state.
 */
using System;
using System.Collections;
using System.Diagnostics;

internal partial class CellRange2 : CellBase, IWorkbookReader, CellAddress, IColumnProvider, IDisposable
{
    /// <summary>
    /// For one cell, this is returned only when AllBordered holds and AllCellsSatisfy equals value.
    /// A wider range asks GetRangesByFlags, with value passed as byte 1 or 0.
    /// </summary>
    public CellRange GetSingleCellOrNull(bool value)
    {
        this.l();
        if (this.IsSingleCell())
        {
            if (!this.AllBordered())
                return (CellRange) null;
            return this.AllCellsSatisfy() == value ? (CellRange) this : (CellRange) null;
        }
        CellRange[] ranges = engine.GetRangesByFlags((CellRange) this, (byte) (value ? 1 : 0), false, true);
        if (ranges == null)
            return (CellRange) null;
        // A non-null result is assumed to hold at least one range; an empty array would throw
        // here.
        return ranges[0];
    }

    public CellRange GetCellByDate(DateTime date)
    {
        this.l();
        if (this.IsSingleCell())
        {
            if (this.HasNumericValue() && this.bx() == date)
                return (CellRange) this;
            return (CellRange) null;
        }
        // ToOADate turns the date into a day count with the time of day as the fraction, the same
        // scale GetCellByOADate searches.
        double oaDate = date.ToOADate();
        return this.GetCellByOADate(oaDate, EntryFlags.d | EntryFlags.e);
    }

    public CellRange GetCellByTimeSpan(TimeSpan span)
    {
        this.l();
        if (this.IsSingleCell())
        {
            if (this.HasNumericValue() && this.GetTimeSpan() == span)
                return (CellRange) this;
            return (CellRange) null;
        }
        // TotalDays puts the span on that same scale, so 36 hours becomes 1.5 and is matched like
        // a date value.
        double days = span.TotalDays;
        return this.GetCellByOADate(days, EntryFlags.d | EntryFlags.e);
    }

    /// <summary>
    /// flags must include d or e, otherwise ArgumentException is thrown. For one cell, e is tested
    /// first against GetAverageValue, which is NaN unless all cells hold the same measure. Then d
    /// is tested against ReadNumber.
    /// </summary>
    public CellRange GetCellByOADate(double value, EntryFlags flags)
    {
        this.l();
        bool matchNumber = ((flags & EntryFlags.d) == EntryFlags.d);
        bool matchAverage = ((flags & EntryFlags.e) == EntryFlags.e);
        if (!matchNumber && !matchAverage)
            throw new ArgumentException("A_0", "A_0");
        if (!this.IsSingleCell())
        {
            CellRange[] ranges = engine.GetRangesAt((CellRange) this, value, flags, true);
            if (ranges == null)
                return (CellRange) null;
            return ranges[0];
        }
        if (matchAverage && this.HasValidValues() && this.GetAverageValue() == value)
            return (CellRange) this;
        if (matchNumber && this.CheckFlagD() && this.ReadNumber() == value)
            return (CellRange) this;
        return (CellRange) null;
    }

    public CellRange GetCellByName(string text, EntryFlags flags)
    {
        this.l();
        // Null or empty text returns null before the flag check, so such calls never throw, even
        // with no flags set.
        if (text == null)
            return (CellRange) null;
        if (text.Length == 0)
            return (CellRange) null;
        bool flag1 = ((flags & EntryFlags.b) == EntryFlags.b);
        bool flag2 = ((flags & EntryFlags.f) == EntryFlags.f);
        bool flag3 = ((flags & EntryFlags.c) == EntryFlags.c);
        bool flag4 = ((flags & EntryFlags.a) == EntryFlags.a);
        // At least one of a, b, c or f must be set.
        if (!flag1 && !flag2 && !flag3 && !flag4)
            throw new ArgumentException("A_1", "A_1");
        if (!this.IsSingleCell())
        {
            CellRange[] ranges = engine.GetRangesByText((CellRange) this, text, flags, true);
            if (ranges == null)
                return (CellRange) null;
            return ranges[0];
        }
        // A single cell is tested in fixed order, and the first match returns this: a compares the
        // formula, b the formatted number, c the label, and f the common formatted text.
        if (flag4 && this.HasMergedCells() && this.GetFormula() == text)
            return (CellRange) this;
        if (flag1 && this.CheckFlagD() && this.ReadFormatted() == text)
            return (CellRange) this;
        if (flag3 && this.ReadLabel() != null && this.ReadLabel() == text)
            return (CellRange) this;
        if (flag2 && this.HasFlaggedCells() && this.GetCommonFormattedText() == text)
            return (CellRange) this;
        return (CellRange) null;
    }

    /// <summary>
    /// Takes the section level at start as the reference and steps by step, which may be negative,
    /// returning the first index with a lower level. It returns -1 once the walk leaves 1..limit.
    /// With levels 2, 2, 1 at indexes 3, 4, 5, start 3 and step 1, it returns 5.
    /// </summary>
    private int FindFirstMatchIndex(int start, int step, int limit, CellSelector selector)
    {
        int level = selector(start).SectionIndex();
        int index = start + step;
        while (index > 0 && index <= limit)
        {
            if (selector(index).SectionIndex() < level)
                return index;
            index += step;
        }
        return -1;
    }

    /// <summary>
    /// selector is called before the bounds test, so it must accept one index past either end. With
    /// start 3, step 1, levels at 4 and 5 at or above level, and 6 below it, the loop stops at 6
    /// and returns 5.
    /// </summary>
    private int FindLastMatchIndex(int start, int step, int limit, CellSelector selector, int level)
    {
        int index = start;
        CellHandle handle;
        do
        {
            index += step;
            handle = selector(index);
        }
        while (index > 0 && index <= limit && handle.SectionIndex() >= level);
        return index - step;
    }

    /// <summary>
    /// Scans upward for the first visible handle at exactly level, and returns -1 if there is none.
    /// </summary>
    private int FindNextMatchIndex(int start, int end, CellSelector selector, int level)
    {
        for (int index = start; index <= end; ++index)
        {
            CellHandle handle = selector(index);
            if (handle.SectionIndex() == level && !handle.IsHidden())
                return index;
        }
        return -1;
    }

    internal Worksheet FindNamedItem(string name)
    {
        // The sheet name is looked up in the workbook's sheet list. The parameter's name becomes
        // the exception message when no sheet is found.
        Worksheet worksheet = this.sheet.GetWorksheets().d(name);
        if (worksheet == null)
            throw new ArgumentException(nameof (name));
        return worksheet;
    }

    public void Detach()
    {
        this.l();
        // Only a single cell is detached; a wider range returns without change. engine.e runs
        // before RestoreRange.
        if (!this.IsSingleCell())
            return;
        engine.e((CellRange) this);
        engine.RestoreRange((CellRange) this);
    }

    /// <summary>
    /// A wider range recurses into each of its cells. A single cell resets its items and removes
    /// any comment tile at its top-left position.
    /// </summary>
    public void RecalculateChildren()
    {
        this.l();
        if (!this.IsSingleCell())
        {
            ArrayList arrayList = (ArrayList) this.GetCellList();
            int index = 0;
            for (int count = arrayList.Count; index < count; ++index)
                ((CellRange2) arrayList[index]).RecalculateChildren();
        }
        else
        {
            this.ResetItems(true);
            TileCollection tiles = engine.GetTiles();
            CommentCore comment = tiles.a(this.TopRow(), this.LeftColumn());
            if (comment != null)
                tiles.RemoveTile(comment);
        }
    }

    /// <summary>
    /// Returns one address when both corners match, otherwise "first:last". For example, (1, 1, 2,
    /// 3) gives "A1:C2".
    /// </summary>
    internal static string FormatRangeAddress(int firstRow, int firstColumn, int lastRow, int lastColumn)
    {
        string firstAddress = CellRange2.FormatAddress(firstColumn, firstRow);
        if (firstRow == lastRow && firstColumn == lastColumn)
            return firstAddress;
        string lastAddress = CellRange2.FormatAddress(lastColumn, lastRow);
        return firstAddress + ":" + lastAddress;
    }

    /// <summary>
    /// Same as above in the chosen style: (1, 1, 2, 3, true) gives "R1C1:R2C3".
    /// </summary>
    internal static string FormatRangeAddressRelative(int firstRow, int firstColumn, int lastRow, int lastColumn, bool rowColumnStyle)
    {
        string firstAddress = CellRange2.FormatAddressMode(firstColumn, firstRow, rowColumnStyle);
        if (firstRow == lastRow && firstColumn == lastColumn)
            return firstAddress;
        string lastAddress = CellRange2.FormatAddressMode(lastColumn, lastRow, rowColumnStyle);
        return firstAddress + ":" + lastAddress;
    }

    /// <summary>
    /// Collects each distinct Merged record met in the range and returns false as soon as one
    /// extends past the range's edges. A null table is replaced by a local one, so the caller then
    /// gets only the bool.
    /// </summary>
    public bool CollectCells(Hashtable cells)
    {
        if (cells == null)
            cells = new Hashtable();
        CellStore store = engine.GridCoreAccess();
        int first = this.TopRow();
        int last = this.GetRowStart();
        for (int outer = first; outer <= last; ++outer)
        {
            int index = this.LeftColumn();
            int end = this.GetColumnEnd();
            while (index <= end)
            {
                // store.a gives the next column at or after index that holds a Merged record. A
                // value past end ends the row.
                index = store.a(RecordKind2.Merged, outer, index, end);
                if (index <= end)
                {
                    StoredRecord record = store.i(outer, index);
                    if (record != null && !cells.Contains((object) record))
                    {
                        // The record's extents are zero-based, so each is shifted by one before it
                        // is compared with the 1-based range bounds.
                        if (record.Depth() + 1 < this.TopRow() || record.Offset() + 1 > last || record.Top() + 1 < this.LeftColumn() || record.Weight() + 1 > end)
                            return false;
                        cells.Add((object) record, (object) null);
                    }
                }
                // Moves past the column just found. A record that covers several cells is added
                // once, thanks to cells.Contains.
                ++index;
            }
        }
        return true;
    }

    /// <summary>
    /// Packs the row into the high 32 bits and the column into the low 32. Row 2, column 3 gives
    /// 8589934595, and LowWord recovers the 3.
    /// </summary>
    internal static long ToLinearIndex(int column, int row)
    {
        if (column < 0)
            throw new ArgumentOutOfRangeException("col");
        if (row < 0)
            throw new ArgumentOutOfRangeException("row");
        return ((long) row << 32) + (long) column;
    }

    internal static string FormatAddress(int column, int row)
    {
        return CellRange2.FormatAddressMode(column, row, false);
    }

    internal static string FormatAddressMode(int column, int row, bool rowColumnStyle)
    {
        return CellRange2.FormatAddressFull(column, row, rowColumnStyle, false);
    }

    /// <summary>
    /// row must be at least 1. In the letter forms ToColumnLetters also rejects a column below 1,
    /// but the R1C1 form does not check column. Column 28, row 5 gives "AB5", "$AB$5" or "R5C28".
    /// </summary>
    internal static string FormatAddressFull(int column, int row, bool rowColumnStyle, bool absolute)
    {
        if (row < 1)
            throw new ArgumentOutOfRangeException("row");
        if (rowColumnStyle)
            return string.Format("R{0}C{1}", (object) row, (object) column);
        if (absolute)
            return "$" + CellRange2.ToColumnLetters(column) + "$" + (object) row;
        return CellRange2.ToColumnLetters(column) + (object) row;
    }

    /// <summary>
    /// Checks both coordinates and always returns the absolute form.
    /// </summary>
    internal static string Handle(int column, int row)
    {
        if (column < 1)
            throw new ArgumentOutOfRangeException("col");
        if (row < 1)
            throw new ArgumentOutOfRangeException("row");
        return "$" + CellRange2.ToColumnLetters(column) + "$" + (object) row;
    }

    /// <summary>
    /// Returns the item name shared by every range, or null for an empty list or when any name
    /// differs.
    /// </summary>
    internal static string GetCommonName(IList ranges)
    {
        if (ranges.Count <= 0)
            return (string) null;
        CellRange range = (CellRange) ranges[0];
        string str = range.GetItemName();
        int index = 1;
        for (int count = ranges.Count; index < count; ++index)
        {
            range = (CellRange) ranges[index];
            if (str != range.GetItemName())
                return (string) null;
        }
        return str;
    }

    [DebuggerStepThrough]
    internal static int LowWord(long value)
    {
        return (int) (value & (long) uint.MaxValue);
    }

    /// <summary>
    /// Reads letters in bijective base 26 and accepts lowercase through the &gt;= 97 branch. "AB"
    /// goes 0 → 1 → 1 × 26 + 2 = 28. Characters other than letters are not checked.
    /// </summary>
    internal static int ToColumnNumber(string letters)
    {
        int num1 = 0;
        int index = 0;
        for (int length = letters.Length; index < length; ++index)
        {
            char ch = letters[index];
            num1 = num1 * 26 + 1 + ((int) ch >= 97 ? (int) ch - 97 : (int) ch - 65);
        }
        return num1;
    }

    /// <summary>
    /// The inverse of ToColumnNumber. 28 becomes 27, which gives 'B' with remainder 1, then 27 / 26
    /// − 1 = 0 gives 'A', and then −1 stops, giving "AB".
    /// </summary>
    internal static string ToColumnLetters(int column)
    {
        if (column < 1)
            throw new ArgumentOutOfRangeException(nameof (column), (object) column, "A_0");
        --column;
        string str = string.Empty;
        while (column >= 0)
        {
            int num = column % 26;
            column = column / 26 - 1;
            str = Convert.ToChar(65 + num) + str;
        }
        return str;
    }

    /// <summary>
    /// The column table is indexed by 1-based column. A missing entry is created with zero-based
    /// index column − 1 and the sheet's default style, then stored so later calls reuse it.
    /// </summary>
    private CellHandle GetOrCreateCell(int column)
    {
        CellData cell = engine.GetColumns2()[column];
        if (cell == null)
        {
            cell = (CellData) RecordFactory2.Create(RecordKind2.bz);
            ushort index = (ushort) (column - 1);
            cell.d(index);
            cell.SetMaxSize(index);
            cell.e((ushort) this.sheet.GetDefaultStyleIndex());
            engine.GetColumns2()[column] = cell;
        }
        return (CellHandle) cell;
    }

    internal DateTime GetDateValue()
    {
        return InteropHelpers.FromExcelDate(this.EvaluateNumber());
    }

    /// <summary>
    /// The result depends on the cell kind. Empty gives the label or an empty string, Hidden, Float
    /// and Fraction give the engine's formatted text at (RowEnd, ColumnStart), Decimal gives
    /// GetValueText, and every other kind gives an empty string.
    /// </summary>
    internal string GetStringValue()
    {
        CellKind state = this.GetCurrentState();
        switch (state)
        {
            case CellKind.Empty:
                string label = this.ReadLabel();
                if (label == null || label.Length == 0)
                    return string.Empty;
                return this.ReadLabel();
            case CellKind.Hidden:
            case CellKind.Float:
            case CellKind.Fraction:
                return engine.GetFormattedText(RowEnd, ColumnStart);
            case CellKind.Decimal:
                return this.GetValueText();
            default:
                return string.Empty;
        }
    }
}
