/*
 * Keeps the bounds of the sheet's used area, auto-fits column widths and row heights, checks
 * whether cells can be shifted, and clears its cell data and caches. Rows use -1 and columns use
 * int.MaxValue to mark an empty sheet; SetMinimumColumn and SetMinimumRow widen the bounds, and
 * the expand checks trim them. Most methods call Refresh before reading or changing state. The
 * auto-fit methods measure every stored cell along one line through a single RichTextDocument and
 * clamp the largest size before applying it.
 */
using System;
using System.Collections;
using System.Drawing;

[System.Reflection.DefaultMemberAttribute("Item")]
internal partial class Worksheet : SheetBase, ICellSource, IRangeSource, IActivatable, IValueConverter
{
    System.Collections.ArrayList entries;
    /// <summary>
    /// Reset reallocates this with MaxColumnIndex() + 2 slots.
    /// </summary>
    CellData[] cells;
    KeyedItemList Rows;
    System.Collections.ArrayList deferredList;
    System.Collections.ArrayList dirtyFrames;
    System.Collections.ArrayList bands;
    DataBinding dataBinding;
    bool isLocked;
    bool isEnabled;
    NodeCollection3 CellValues;
    CellStore cellStore;
    RegionCollection Merges;
    HyperlinkCollection hyperlinks;
    LayoutInfo activeLayout;
    CellStyle cellStyle;
    ChangeLog Protection;
    IPairHandler dragState;
    CellFormula.ChangeHandler fontMetrics;
    EntryCollection2 Shapes;
    CellBuilder Header;
    IndexBlock Comments;
    ColumnMap columnMap;
    CellRange2 activeRegion;
    GridAxis pageCursor;
    SheetScope dispatcher;
    static readonly RecordKind2[] handlerTable;
    internal event ChangeHandler Resized;
    internal event ChangeHandler Scrolled;
    bool isEnabled2 = true;
    double zoomFactor = 8.43;
    int lastCellIndex = -1;
    int lastRowIndex = -1;
    int lastColumnIndex = -1;
    int lastNodeIndex = -1;
    int anchorIndex = -1;
    FilterState filters = new FilterState();
    internal Worksheet(OwnerContext container, object sheet)
        : base(container, sheet)
    {
    }
    internal Worksheet(OwnerContext container, object sheet, RecordReader reader, ControlSite site, bool hasXF, Hashtable tableStyle, IBlockWriter writer)
        : base(container, sheet, reader, site, hasXF, tableStyle, writer)
    {
    }
    /// <summary>
    /// Widens both column bounds so they include column; with bounds 3..7 and column 10, only the
    /// last bound becomes 10.
    /// </summary>
    internal void SetMinimumColumn(int column)
    {
        Refresh();
        if (firstUsedColumn > column || firstUsedColumn == int.MaxValue)
            firstUsedColumn = (ushort)column;
        // The first-column test needs no explicit empty check because int.MaxValue is greater than
        // any column, but this test does, since int.MaxValue is never less than column.
        if (lastUsedColumn < column || lastUsedColumn == int.MaxValue)
            lastUsedColumn = (ushort)column;
    }
    /// <summary>
    /// Row counterpart of SetMinimumColumn, where -1 is the empty marker for both bounds.
    /// </summary>
    internal void SetMinimumRow(int row)
    {
        Refresh();
        if (firstUsedRow > row || firstUsedRow < 0)
            firstUsedRow = row;
        if (lastUsedRow < row || lastUsedRow < 0)
            lastUsedRow = row;
    }
    /// <summary>
    /// Merges node into the first equivalent entry and stops; node is added only when the linear
    /// scan finds no equivalent.
    /// </summary>
    private void AppendNodes(System.Collections.ArrayList list, RecordTable3 node)
    {
        if (list == null)
            throw new ArgumentNullException(Module.Decode("", 11));
        if (node == null)
            throw new ArgumentNullException(Module.Decode("", 11));
        for (int i = 0, count = list.Count; i < count; i++)
        {
            RecordTable3 existing = (RecordTable3)list[i];
            if (AreEquivalent(existing, node))
            {
                MergeNodes(existing, node);
                return;
            }
        }
        list.Add(node);
    }
    /// <summary>
    /// Indexes spans both by checksum and by the linear position of Sequence and Id, so the two
    /// tables must be kept in step.
    /// </summary>
    internal void RegisterSpan(TextRecord span)
    {
        Refresh();
        int key = span.Checksum;
        bool isNew = spansByKey == null;
        // A span with a checksum already present replaces the old one, and the old span's position
        // entry is removed so the position table keeps no stale span.
        if (!isNew && spansByKey.Contains(key))
        {
            TextRecord previous = (TextRecord)spansByKey.Get(key);
            long previousPosition = CellRange2.ToLinearIndex((int)previous.Sequence, (int)previous.Id);
            spansByPosition.Remove(previousPosition);
        }
        else if (isNew)
        {
            // Both tables are created together on the first registration, so one is null only when
            // the other is.
            spansByKey = new LookupTable();
            spansByPosition = new LookupTable();
        }
        spansByKey.Set(key, span);
        long position = CellRange2.ToLinearIndex((int)span.Sequence, (int)span.Id);
        spansByPosition.Set(position, span);
    }
    /// <summary>
    /// Each call adds another handler to the style's font change event.
    /// </summary>
    internal void SubscribeRefresh()
    {
        (Workbook.Styles().GetStyle(Module.Decode("", 15)).GetFont() as ItemWrapper3).AddChanged(new EventHandler(OnDefaultFontChanged));
    }
    internal void ResetScroll()
    {
        ScrollBy(0);
    }
    internal void ApplyFrameWidth(int column)
    {
        // Fits the column across the used rows, using GetRowStart() as the last row.
        FitTextWidth(column, UsedRange().FirstRow(), UsedRange().GetRowStart());
    }
    internal void FitTextWidth(int column, int firstRow, int lastRow)
    {
        // The column is validated before Refresh and throws; a zero or reversed row range only
        // returns without changing the width.
        if (column < 1 || column > Workbook.MaxColumnIndex())
            throw new ArgumentOutOfRangeException(Module.Decode("", 1));

        Refresh();
        if (firstRow == 0 || lastRow == 0 || firstRow > lastRow)
            return;

        SizeF size = new SizeF(0f, 0f);
        RichTextDocument document = new RichTextDocument(Owner(), this, false, true);
        for (int row = firstRow; row <= lastRow; row++)
        {
            // Only cells present in cellStore are measured, so empty cells never widen the column.
            long key = CellRange2.ToLinearIndex(column, row);
            if (!cellStore.Contains(key))
                continue;
            SizeF cellSize = MeasureCellContent(key, false, document, false);
            if (size.Width < cellSize.Width)
                size.Width = cellSize.Width;
        }

        // The result is capped at 255; if no cell had width, the default cell width is used
        // instead of zero.
        double width = ToPixels((int)size.Width);
        if (width > 255d)
            width = 255d;
        else if (width == 0d)
            width = UnitConversion.Instance.CellSize.Width;
        ApplyColumnWidth(column, width);
    }
    internal void ApplyFrameHeight(int row)
    {
        // Fits the row across the used columns from FirstColumn() to GetColumnEnd().
        int firstColumn = UsedRange().FirstColumn();
        int lastColumn = UsedRange().GetColumnEnd();
        FitTextHeight(row, firstColumn, lastColumn, true);
    }
    internal void FitTextHeight(int row, int firstColumn, int lastColumn, bool force)
    {
        Refresh();
        // The document is built before the empty-range check and is shared by every measurement
        // below.
        RichTextDocument document = new RichTextDocument(Owner(), this, false, true);
        if (firstColumn == 0 || lastColumn == 0 || firstColumn > lastColumn)
            return;

        SizeF size = new SizeF(0f, 0f);
        (Workbook.Styles().GetStyle(Module.Decode("", 14)).GetFont() as ItemWrapper3).Wrapped().MeasureChar('0');
        for (int column = firstColumn; column <= lastColumn; column++)
        {
            long key = CellRange2.ToLinearIndex(column, row);
            if (!cellStore.Contains(key))
                continue;
            SizeF cellSize = MeasureCellContent(key, true, document, false);
            if (size.Height < cellSize.Height)
                size.Height = cellSize.Height;
        }

        // When no stored cell produced a height, the height of a '0' in the style's font is used,
        // so the row keeps a text height.
        if (size.Height == 0f)
        {
            SizeF charSize = (Workbook.Styles().GetStyle(Module.Decode("", 14)).GetFont() as ItemWrapper3).Wrapped().MeasureTextSize('0'.ToString());
            size.Height = charSize.Height;
        }

        // The height is converted to points and capped at 409.5.
        double height = UnitConversion.Instance.FromBaseUnit((double)size.Height, MeasureUnit.Point);
        if (height > 409.5)
            height = 409.5;
        (UsedRange().GetCell(row, firstColumn) as CellRange2).a(height, false);
    }
    /// <summary>
    /// Offsets are target origin minus source origin: a source at row 2 and a target at row 5 give
    /// rowOffset 3. The store does the arranging and updates rowIndex and columnIndex through the
    /// refs.
    /// </summary>
    private CellRow ArrangeFrames(CellRange source, CellRange target, ref int rowIndex, ref int columnIndex, CellStore store)
    {
        if (source == null)
            throw new ArgumentNullException(Module.Decode("", 9));
        if (target == null)
            throw new ArgumentNullException(Module.Decode("", 9));
        if (store == null)
            throw new ArgumentNullException(Module.Decode("", 9));

        int rowOffset = target.FirstRow() - source.FirstRow();
        int columnOffset = target.FirstColumn() - source.FirstColumn();
        return store.ArrangeFrame((CellRange2)source, rowOffset, columnOffset, ref rowIndex, ref columnIndex);
    }
    /// <summary>
    /// Returns false for an out-of-range column, and true when the used columns lie wholly left of
    /// column or the sheet is empty.
    /// </summary>
    internal bool TryExpandRight(int column, int count, Tier tier)
    {
        Refresh();
        if (column < 1 || column > Workbook.MaxColumnIndex())
            return false;
        if (lastUsedColumn < column || firstUsedColumn == int.MaxValue)
            return true;

        // Returns false if any entry exists in the used rows from column to the last used column.
        if (column >= firstUsedColumn)
        {
            CellRange2 range = (CellRange2)GetRangeAccess().GetCellByBounds(firstUsedRow, column, lastUsedRow, lastUsedColumn);
            if (!range.HasNoEntries())
                return false;
        }

        // Example with MaxColumnIndex 100, lastUsedColumn 98 and count 5: overflow is 3 and stop
        // is 95, so columns 98 down to 95 are checked, and lastUsedColumn drops once per column
        // that can move.
        int overflow = lastUsedColumn + count - Workbook.MaxColumnIndex();
        if (overflow <= 0)
            return true;

        int stop = Math.Max(lastUsedColumn - overflow, firstUsedColumn);
        for (int current = lastUsedColumn; current >= stop; current--)
        {
            if (!CanMoveTo(current))
                return false;
            lastUsedColumn--;
        }

        // If trimming passes the first used column, all four bounds return to the empty markers.
        if (firstUsedColumn > lastUsedColumn)
        {
            firstUsedRow = lastUsedRow = -1;
            firstUsedColumn = lastUsedColumn = int.MaxValue;
        }
        return true;
    }
    /// <summary>
    /// Row counterpart of TryExpandRight; a count of zero or less returns false, and lastUsedRow
    /// &lt;= row (including the empty marker -1) returns true.
    /// </summary>
    internal bool TryExpandLeft(int row, int count, Tier tier)
    {
        Refresh();
        if (row < 1 || row > Workbook.MaxRowIndex())
            return false;
        if (count <= 0)
            return false;
        if (lastUsedRow <= row)
            return true;

        // The column bound test skips the entry check when the columns hold the int.MaxValue empty
        // marker.
        if (row >= firstUsedRow && lastUsedColumn <= Workbook.MaxColumnIndex())
        {
            CellRange2 range = (CellRange2)GetRangeAccess().GetCellByBounds(row, firstUsedColumn, lastUsedRow, lastUsedColumn);
            if (!range.HasNoEntries())
                return false;
        }

        // Same trimming as TryExpandRight, applied to rows against MaxRowIndex.
        int overflow = lastUsedRow + count - Workbook.MaxRowIndex();
        if (overflow <= 0)
            return true;

        int stop = Math.Max(lastUsedRow - overflow, firstUsedRow);
        for (int current = lastUsedRow; current >= stop; current--)
        {
            if (!CanMoveRowTo(current))
                return false;
            lastUsedRow--;
        }

        if (firstUsedRow > lastUsedRow)
        {
            firstUsedRow = lastUsedRow = -1;
            firstUsedColumn = lastUsedColumn = int.MaxValue;
        }
        return true;
    }
    /// <summary>
    /// Replaces frame, through the ref, with a range of source's size anchored at frame's origin.
    /// With a frame origin row of 10, a source origin of 3 and GetRowStart 5, the new last row is
    /// 10 + 5 - 3 = 12.
    /// </summary>
    internal bool MergeFrame(ref CellRange frame, CellRange source)
    {
        if (frame == null)
            throw new ArgumentNullException(Module.Decode("", 19));
        if (source == null)
            throw new ArgumentNullException(Module.Decode("", 19));

        Refresh();
        CellRange2 merged = (CellRange2)frame;
        CellRange2 other = (CellRange2)source;
        int lastRow = merged.GetRowOrigin() + other.GetRowStart() - other.GetRowOrigin();
        int lastColumn = merged.GetColumnOrigin() + other.GetColumnEnd() - other.GetColumnOrigin();
        frame = merged = (CellRange2)merged.GetCellStore().GetRangeAccess().GetCellByBounds(merged.GetFirstRow(), merged.FirstColumn(), lastRow, lastColumn);
        // If the resized frame is the source object itself, there is nothing to collect.
        if (merged == other)
            return true;

        Hashtable collected = new Hashtable();
        // A failed collection from the source is returned at once.
        bool result = other.CollectCells(collected);
        if (!result)
            return result;
        // With different parents the source's collected cells are dropped, so only the frame's own
        // cells decide the result.
        if (merged.GetParent() != other.GetParent())
            collected.Clear();
        return merged.CollectCells(collected);
    }
    /// <summary>
    /// Compares only the row and column spans, not the positions: rows 3..5 and 10..12 pass, while
    /// 3..5 and 10..13 throw ArgumentException.
    /// </summary>
    internal void CheckFrameSizes(CellRange source, CellRange target)
    {
        if (source.GetRowStart() - source.FirstRow() != target.GetRowStart() - target.FirstRow()
            || source.GetColumnEnd() - source.FirstColumn() != target.GetColumnEnd() - target.FirstColumn())
        {
            throw new ArgumentException(Module.Decode("", 6));
        }
    }
    internal void Reset()
    {
        Refresh();
        // Calls the base Invalidate directly rather than this class's override, so cellStore, Rows
        // and the binding are cleared by the lines that follow.
        base.Invalidate(CopyFlags2.Values);
        ClearIndex();
        cellStore.Clear();
        Rows.Clear();
        dataBinding.Clear();
        activeRegion = null;
        cells = new CellData[Workbook.MaxColumnIndex() + 2];
        if (hyperlinks != null)
            hyperlinks.Clear();
        // The used bounds go back to the empty markers that the widening and expand checks test
        // for.
        firstUsedColumn = int.MaxValue;
        lastUsedColumn = int.MaxValue;
        firstUsedRow = -1;
        lastUsedRow = -1;
        if (Protection != null)
            Protection.Reset();
    }
    internal void ClearAllCaches()
    {
        // Runs through the override, so cellStore and dirtyFrames are cleared whatever the flags.
        Invalidate(CopyFlags2.Values);
    }
    internal override void Invalidate(CopyFlags2 flags)
    {
        cellStore.Clear();
        dirtyFrames.Clear();
        // Shapes are cleared only when the Shapes bit is set, while the cell store and dirty
        // frames are always cleared.
        if ((flags & CopyFlags2.Shapes) != 0)
            Shapes.Clear();
        base.Invalidate(flags);
        // These caches may not exist yet, so each one is cleared only if it is set.
        if (dataBinding != null)
            dataBinding.Clear();
        if (hyperlinks != null)
            hyperlinks.Clear();
        if (rangeCache != null)
            rangeCache.Clear();
    }
    private void RemoveEntry(long key)
    {
        Refresh();
        // After the key is removed, a range that still covers the key is found and cleared as
        // well.
        cellStore.Remove(key);
        CellRange2 range = cellStore.FindRange(key);
        if (range != null)
            range.Clear();
    }
    internal void ClearIndex()
    {
        Refresh();
        cellStore.ResetIndex();
    }
}
