/*
 * Copies ranges and rebuilds formatting after structural edits. ApplyRangeOptions drives a copy.
 * It snapshots the source cells, optionally copies formatting entries and shapes, clears the
 * target, applies fills, cell shifts and borders, then lets RenderRange write each cell and
 * rebuild merged regions shifted into place. Inserted rows and columns take their formatting from
 * a template neighbour through WriteColumns and WriteCellValue. Per-column entries are created on
 * demand or in bulk, and a few small helpers create owner-bound objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

internal partial class Worksheet : SheetBase, ICellSource, IRangeSource, IActivatable, IValueConverter {
    /// <summary>
    /// For each target cell, the source is read from the `rows` snapshot when the point is inside
    /// bounds, and from the live store otherwise. A missing source cell removes the target cell, so
    /// the target mirrors the source, empty positions included. Each distinct source merged region
    /// is rebuilt only once. The first target cell reached becomes its anchor, and every later cell
    /// of that region is pointed at the anchor.
    /// </summary>
    internal void RenderRange(int sourceRow, int sourceColumn, int rowCount, int columnCount, int targetRow, int targetColumn, Worksheet target, CellRow rows, Rectangle bounds, PrintFlags flags) {
        Refresh();
        Dictionary<int, int> dictionary = null;
        Dictionary<int, int> dictionary2 = null;
        // The style maps are built only for the Borders flag; otherwise both dictionaries reach
        // SaveTo as null.
        if ((flags & PrintFlags.Borders) != 0) {
            dictionary2 = BuildIndexMap(sourceRow, sourceColumn, rowCount, columnCount, target, out dictionary);
        }
        CellStore store = target.GridCoreAccess();
        int columnShift = targetColumn - sourceColumn;
        int rowShift = targetRow - sourceRow;
        Hashtable regions = new Hashtable();
        CellRow targetRows = target.GridCoreAccess().DefaultRow();
        int version = GetOwner().FormatVersion();
        for (int i = 0; i < rowCount; i++) {
            int rowIndex = targetRow + i;
            int fromRow = sourceRow + i;
            for (int j = 0; j < columnCount; j++) {
                int columnIndex = targetColumn + j;
                int fromColumn = sourceColumn + j;
                long key = CellRange2.ToLinearIndex(columnIndex, rowIndex);
                CellRow sourceRows = PickByRegion(fromRow, fromColumn, bounds, rows, cellStore.DefaultRow());
                BinaryTableReader table = sourceRows.Cells.GetTable(fromRow - 1);
                CellAddress cell = (table != null) ? table.CreateNode(fromColumn - 1, version) : null;
                if (cell == null) {
                    store.RemoveCell(key);
                    continue;
                }
                string text = table.ReadStringAt(fromColumn - 1);
                target.SaveTo(cell, text, dictionary2, key, Settings, dictionary, flags);
                if (cell.Kind() != RecordKind2.Merged) {
                    continue;
                }
                StoredRecord region = sourceRows.ResolveReference(cell);
                if (region == null) {
                    continue;
                }
                // The region's own coordinates key the anchor table, so cells of the same source
                // region share one anchor.
                long regionKey = CellRange2.ToLinearIndex(region.Top(), region.Depth());
                int anchorRow;
                int anchorColumn;
                if (regions.Contains(regionKey)) {
                    long anchor = (long)regions[regionKey];
                    anchorRow = CellRange2.GetRowPart(anchor);
                    anchorColumn = CellRange2.LowWord(anchor);
                } else {
                    // The first target cell of a region becomes its anchor, stored zero-based.
                    anchorRow = rowIndex - 1;
                    anchorColumn = columnIndex - 1;
                    regions[regionKey] = CellRange2.ToLinearIndex(anchorColumn, anchorRow);
                    // The region is clipped to the copied block and then shifted. Its start is
                    // raised to at least the zero-based first copied column or row, and its end is
                    // lowered to at most the zero-based last one. For example, sourceColumn 3 with
                    // columnCount 3 bounds it to zero-based columns 2..4 before adding
                    // columnShift.
                    region.Left(Math.Max(region.Top(), sourceColumn - 1) + columnShift);
                    region.Height(Math.Max(region.Depth(), sourceRow - 1) + rowShift);
                    region.Width(Math.Min(region.Weight(), sourceColumn + columnCount - 2));
                    region.Width(region.Weight() + columnShift);
                    region.Top(Math.Min(region.Offset(), sourceRow + rowCount - 2));
                    region.Top(region.Offset() + rowShift);
                    if ((flags & PrintFlags.Merged) != 0) {
                        AttachRenderer(region, target, rowShift, columnShift);
                    }
                    targetRows.Cells.GetTable(rowIndex - 1).WriteRecordObject(columnIndex - 1, region, GetOwner().FormatVersion());
                }
                // Every cell of a merged region, the anchor included, records the anchor position
                // when its target table exists.
                BinaryTableReader targetTable = targetRows.Cells.GetTable(rowIndex - 1);
                if (targetTable != null) {
                    targetTable.WriteRecordFields(columnIndex - 1, anchorRow, anchorColumn, GetOwner().FormatVersion());
                }
            }
        }
    }

    private void CopyFormatting(CellRange target, CellRange source) {
        CopyFormattingCore(target, source, false);
    }

    /// <summary>
    /// Does nothing when the source has no change log. When both ranges share one log, it copies
    /// within that log. Otherwise the target area is cleared first so that old entries do not
    /// survive, and the source entries are added shifted. For example, copying from row 2, column 3
    /// to row 10, column 1 gives rowOffset 8 and columnOffset -2.
    /// </summary>
    internal static void CopyFormattingCore(CellRange target, CellRange source, bool includeAll) {
        CellRange2 sourceRange = (CellRange2)source;
        CellRange2 targetRange = (CellRange2)target;
        ChangeLog sourceLog = sourceRange.GetCellStore().GetChangeLog();
        ChangeLog targetLog = targetRange.GetCellStore().GetChangeLog();
        if (sourceLog == null) {
            return;
        }
        if (ReferenceEquals(sourceLog, targetLog)) {
            sourceLog.CopyWithin(targetRange, sourceRange, includeAll);
            return;
        }
        int rowOffset = target.FirstRow() - source.FirstRow();
        int columnOffset = target.FirstColumn() - source.FirstColumn();
        List<RectangleTable.RectangleEntry> entries = sourceLog.Collect(sourceRange, includeAll);
        // The cleared area is zero-based, with columns on the x-axis.
        Rectangle area = Rectangle.FromLTRB(target.FirstColumn() - 1, target.FirstRow() - 1, target.GetColumnEnd() - 1, target.GetRowStart() - 1);
        targetLog.Clear(area);
        targetLog.AddShifted(entries, rowOffset, columnOffset);
    }

    /// <summary>
    /// Source and target must be non-null, and the target must have no entries or an
    /// XlsInvalidRangeException is thrown. The source cells are snapshotted before target.Clear,
    /// and RenderRange reads from that snapshot. Formatting, the merge repaint and shape layout
    /// happen before the clear, and fills, cell shifts and borders follow it. The snapshot is
    /// disposed only after RenderRange finishes.
    /// </summary>
    internal void ApplyRangeOptions(CellRange2 source, CellRange2 target, PrintFlags flags) {
        if (source == null) {
            throw new ArgumentNullException(Module.Decode("", 5));
        }
        if (target == null) {
            throw new ArgumentNullException(Module.Decode("", 5));
        }
        if (!target.HasNoEntries()) {
            throw new Valrozo.Documents.Xls.XlsInvalidRangeException(Module.Decode("", 5));
        }
        Refresh();
        int rowCount = source.GetRowStart() - source.FirstRow() + 1;
        int columnCount = source.GetColumnEnd() - source.FirstColumn() + 1;
        Rectangle bounds;
        CellRow rows = cellStore.CopyRegion(target, source, out bounds);
        Hashtable mergeMap = target.GetMergeMap();
        Worksheet sheet = target.GetWorksheet();
        if ((flags & PrintFlags.Styles) != 0) {
            CopyFormatting(target, source);
        }
        if (mergeMap != null && mergeMap.Count > 0) {
            sheet.PaintItems(mergeMap.Keys, true);
        }
        int targetColumn = target.FirstColumn();
        int targetRow = target.FirstRow();
        int sourceRow = source.FirstRow();
        int sourceColumn = source.FirstColumn();
        if ((flags & PrintFlags.Fill) != 0) {
            // Width and height are the counts minus one, and only the position changes between the
            // source and target rectangles.
            Rectangle from = new Rectangle(sourceColumn, sourceRow, columnCount - 1, rowCount - 1);
            Rectangle to = from;
            to.X = targetColumn;
            to.Y = targetRow;
            ((ShapeCollection)GetShapes()).LayoutItems(sheet, from, to, true);
        }
        target.Clear();
        // Shading and Wrap are tested for all of their bits, while the other flags are tested for
        // any bit.
        if ((flags & PrintFlags.Shading) == PrintFlags.Shading) {
            ApplyFill(sourceRow, sourceColumn, rowCount, columnCount, targetRow, targetColumn, sheet, false);
        }
        if ((flags & PrintFlags.Wrap) == PrintFlags.Wrap) {
            ShiftCells(sourceRow, sourceColumn, rowCount, columnCount, targetRow, targetColumn, sheet, false);
        }
        if ((flags & PrintFlags.Values2) != 0) {
            ApplyBorder(sourceRow, sourceColumn, rowCount, columnCount, targetRow, targetColumn, sheet, false);
        }
        RenderRange(sourceRow, sourceColumn, rowCount, columnCount, targetRow, targetColumn, sheet, rows, bounds, flags);
        if (rows != null) {
            rows.Dispose();
        }
    }

    /// <summary>
    /// The Standard tier resets the position to defaults. Rows get their mode reset, the owner's
    /// max size and the default format, and a missing row is left alone. Columns get their
    /// zero-based position, the default format and reset options. Other tiers do nothing without a
    /// template (-1). With one, a row copies the template snapshot, creating the target if needed,
    /// or otherwise only gets its size and mode reset. A column slot receives a clone of the
    /// template data, and a null template clears the slot.
    /// </summary>
    private void WriteCellValue(BinaryTableReader source, CellData data, bool isRow, int templateIndex, int position, Tier tier) {
        if (tier == Tier.Standard) {
            if (isRow) {
                BinaryTableReader row = GetSnapshot(position - 1, false);
                if (row == null) {
                    return;
                }
                row.ResetMode();
                row.SetMaxSize((ushort)GetOwner().MaxSize());
                row.SetSectionIndex((ushort)Settings.DefaultFormatIndex());
                return;
            }
            CellData column = cells[position];
            if (column == null) {
                return;
            }
            ushort index = (ushort)(position - 1);
            column.SetLastColumn(index);
            column.SetFirstColumn(index);
            column.SetFormatIndex((ushort)Settings.DefaultFormatIndex());
            column.ResetOptions();
            return;
        }
        if (templateIndex == -1) {
            return;
        }
        if (isRow) {
            BinaryTableReader row = GetSnapshot(position - 1, source != null);
            if (source != null) {
                row.CopyFrom(source);
                return;
            }
            if (row == null) {
                return;
            }
            row.SetMaxSize((ushort)GetOwner().MaxSize());
            row.ResetMode();
            return;
        }
        CellData copy = (CellData)DeepCopyHelper.CloneOrNull((ICloneable)data);
        cells[position] = copy;
        if (copy == null) {
            return;
        }
        ushort columnIndex = (ushort)(position - 1);
        copy.SetLastColumn(columnIndex);
        copy.SetFirstColumn(columnIndex);
    }

    internal void CheckSource(Worksheet source, Dictionary<int, int> map) {
        if (source == null) {
            throw new ArgumentNullException(Module.Decode("", 1));
        }
    }

    /// <summary>
    /// Both snapshots are created if they are missing; the endCol snapshot's content is copied into
    /// startCol.
    /// </summary>
    private void LinkRows(int startCol, int endCol) {
        BinaryTableReader prevColumn = GetSnapshot(startCol, true);
        BinaryTableReader curCol = GetSnapshot(endCol, true);
        prevColumn.CopyFrom(curCol);
    }

    /// <summary>
    /// AdjustIndex picks the template line, with -1 meaning none. The cross range is the used
    /// columns for rows, where int.MaxValue means none and skips the copy. For columns it is the
    /// used rows. Each template cell with a non-default format becomes a Blank with that format at
    /// the same cross position in every new line. For example, inserting 2 rows at 5 with template
    /// 4 turns a cell at row 4, column 3 with style 21 into blanks at rows 5 and 6.
    /// </summary>
    private void WriteColumns(int index, int count, Tier tier, bool isRow) {
        int template = AdjustIndex(index, count, tier);
        int min;
        int max;
        if (isRow) {
            if (firstUsedColumn != int.MaxValue) {
                min = firstUsedColumn;
                max = lastUsedColumn;
            } else {
                min = -1;
                max = -1;
            }
        } else {
            min = firstUsedRow;
            max = lastUsedRow;
        }
        BinaryTableReader templateRow = null;
        CellData templateColumn = null;
        if (template != -1) {
            if (isRow) {
                templateRow = GetSnapshot(template - 1, false);
            } else {
                templateColumn = cells[template];
            }
            if (min > 0) {
                for (int other = min; other <= max; other++) {
                    long key = isRow ? CellRange2.ToLinearIndex(other, template) : CellRange2.ToLinearIndex(template, other);
                    CellAddress cell = cellStore.GetCell(key);
                    if (cell == null || cell.ShortValue() == Settings.DefaultFormatIndex()) {
                        continue;
                    }
                    for (int position = index; position < index + count; position++) {
                        long newKey = isRow ? CellRange2.ToLinearIndex(other, position) : CellRange2.ToLinearIndex(position, other);
                        LabelNode blank = (LabelNode)RecordFactory2.Create(RecordKind2.Blank);
                        // Blank records take zero-based coordinates.
                        blank.SetRow((isRow ? position : other) - 1);
                        blank.SetColumn((isRow ? other : position) - 1);
                        blank.SetFormatIndex(cell.ShortValue());
                        cellStore.SetCell(newKey, (CellAddress)blank);
                    }
                }
            }
        }
        // Only rows get their line-level data written here.
        if (isRow) {
            for (int position = index; position < index + count; position++) {
                WriteCellValue(templateRow, templateColumn, isRow, template, position, tier);
            }
        }
    }

    /// <summary>
    /// Resizes dirtyFrames to GetFrameCount() by appending placeholders or trimming the tail,
    /// keeping the existing entries in place.
    /// </summary>
    private void RebuildRowList() {
        int frameCount = GetFrameCount();
        for (int i = dirtyFrames.Count; i < frameCount; i++) {
            dirtyFrames.Add(RecordFactory2.Create(RecordKind2.Placeholder));
        }
        int excess = dirtyFrames.Count - frameCount;
        if (excess > 0) {
            dirtyFrames.RemoveRange(frameCount, excess);
        }
    }

    /// <summary>
    /// Intersects the record's area with the source range, both zero-based and with rows on the
    /// x-axis, then shifts the clip by the target-source offsets. Null arguments and an empty
    /// intersection throw, and a negative shifted edge also throws. The new merged record starts at
    /// row and column moved by the same offset and converted to zero-based. Its far edges add the
    /// clip's width and height. For example, row 3 with target row 10 and source row 2 gives a
    /// start of 10.
    /// </summary>
    private StoredRecord ComputeClipBounds(StoredRecord record, CellRange target, CellRange source, int row, int column, bool keepEntries) {
        if (record == null) {
            throw new ArgumentNullException(Module.Decode("", 11));
        }
        if (target == null) {
            throw new ArgumentNullException(Module.Decode("", 11));
        }
        if (source == null) {
            throw new ArgumentNullException(Module.Decode("", 11));
        }
        Refresh();
        Rectangle recordArea = Rectangle.FromLTRB(record.Depth(), record.Top(), record.Offset(), record.Weight());
        Rectangle sourceArea = Rectangle.FromLTRB(source.FirstRow() - 1, source.FirstColumn() - 1, source.GetRowStart() - 1, source.GetColumnEnd() - 1);
        Rectangle clip = Rectangle.Intersect(recordArea, sourceArea);
        if (clip.IsEmpty) {
            throw new ArgumentNullException(Module.Decode("", 11));
        }
        clip.Offset(target.FirstRow() - source.FirstRow(), target.FirstColumn() - source.FirstColumn());
        if (clip.Left < 0) {
            throw new ArgumentOutOfRangeException();
        }
        if (clip.Top < 0) {
            throw new ArgumentOutOfRangeException();
        }
        StoredRecord result = (StoredRecord)RecordFactory2.Create(RecordKind2.MergedRegion);
        result.Height(row + target.FirstRow() - source.FirstRow() - 1);
        result.Left(column + target.FirstColumn() - source.FirstColumn() - 1);
        result.Top(result.Depth() - clip.Left + clip.Right);
        result.Width(result.Top() - clip.Top + clip.Bottom);
        result.IsLocked(true);
        result.IsHidden(true);
        // Entries are shifted by the record's own displacement only when keepEntries is set.
        int rowDelta = keepEntries ? result.Depth() - record.Depth() : 0;
        int columnDelta = keepEntries ? result.Top() - record.Top() : 0;
        result.Entries(CloneItems(record.Entries2(), rowDelta, columnDelta));
        return result;
    }

    /// <summary>
    /// Accepts columns 1..ColumnCount and creates a fresh entry covering just that zero-based
    /// column with the default format. It then grows the used range and replaces any existing slot.
    /// </summary>
    private CellHandle CreateCellAt(int A_0) {
        CellData columnLevel;
        Refresh();
        if (A_0 < 1)
            throw new ArgumentOutOfRangeException(Module.Decode("", 15), A_0, Module.Decode("", 15));
        if (A_0 > Settings.ColumnCount())
            throw new ArgumentOutOfRangeException(Module.Decode("", 15), A_0, Module.Decode("", 15));
        columnLevel = RecordFactory2.Create(RecordKind2.ColumnInfo) as CellData;
        CellData q = columnLevel;
        q.SetFirstColumn((ushort)(A_0 - 1));
        q.SetLastColumn((ushort)(A_0 - 1));
        q.SetFormatIndex((ushort)Settings.DefaultFormatIndex());
        SetMinimumColumn(A_0);
        cells[A_0] = columnLevel;
        return columnLevel;
    }

    /// <summary>
    /// Fills every null slot from 1 to ColumnCount with a single-column entry using format
    /// `number`, and returns the 1-based columns it filled. Existing entries and slot 0 are left as
    /// they are.
    /// </summary>
    private List<int> FillMissingCells(CellData[] columnLevel, int number) {
        List<int> columnNumberList;
        int i;
        if (columnLevel == null)
            throw new ArgumentNullException(Module.Decode("", 7));
        columnNumberList = new List<int>();
        for (i = 1; i <= Settings.ColumnCount(); i++) {
            if (columnLevel[i] != null)
                continue;
            CellData column = (CellData)RecordFactory2.Create(RecordKind2.ColumnInfo);
            ushort index = (ushort)(i - 1);
            column.SetLastColumn(index);
            column.SetFirstColumn(index);
            column.SetFormatIndex((ushort)number);
            columnLevel[i] = column;
            columnNumberList.Add(i);
        }
        return columnNumberList;
    }

    internal void InitializeStyles() {
        Comments = (IndexBlock)RecordFactory2.Create(RecordKind2.Index);
    }

    /// <summary>
    /// Both arguments must be non-null; the owner builds a cursor over them, which is appended to
    /// Rows.
    /// </summary>
    private void QueueChange(ItemHandle subRowRef, IList addedRowIndexList) {
        if (subRowRef == null) {
            throw new ArgumentNullException(Module.Decode("", 11));
        }
        if (addedRowIndexList == null) {
            throw new ArgumentNullException(Module.Decode("", 11));
        }
        Cursor r = GetOwner().CreateCursor(this, subRowRef, addedRowIndexList);
        Rows.AddItem(r);
    }

    /// <summary>
    /// When no range is stored at the key, a new reader is returned and this method does not keep
    /// it, so each such call creates another.
    /// </summary>
    internal CachedPageReader GetRangeAt(long A_0) {
        Refresh();
        CellRange range = cellStore.GetRange(A_0);
        if (range == null) {
            return new CachedPageReader(GetOwner(), this, A_0);
        }
        return (CachedPageReader)range.GetWorksheetPart();
    }

    private void CreateHelper() {
        dragState = new BoundStub(GetOwner(), this);
    }

    internal IItemCollection GetRenderSettings() {
        return GetOwner().GetItemCollection(this);
    }

    internal PageSetup GetPageSettings() {
        return GetOwner().GetPageSettings(this);
    }

    /// <summary>
    /// Reuses the active region when its bounds match exactly and reactivates it. Otherwise the old
    /// region is disposed before a new one is created, and CreateRange takes the column before the
    /// row.
    /// </summary>
    private void EnsureActiveRegion(int row, int column, int endRow, int endColumn) {
        if (activeRegion != null && activeRegion.FirstColumnIndex() == column && activeRegion.FirstRowIndex() == row && activeRegion.GetColumnEnd() == endColumn && activeRegion.GetRowStart() == endRow) {
            activeRegion.Reactivate();
            return;
        }
        if (activeRegion != null)
            activeRegion.Dispose();
        activeRegion = GetOwner().CreateRange(this, column, row, endColumn, endRow);
    }
}
