/*
 * Copies the contents of another worksheet into this one, and moves or repeats blocks of cells
 * within or between sheets. The main CopyFrom takes a CopyFlags2 mask and runs one step for each
 * set flag in a fixed order. Row remapping, the source check and the shape-and-name copy run
 * first, and each clears its flag before the reduced mask goes to the base-class copy. The
 * used-range bounds, cell store, merges, hyperlinks, protection, rows, entries, cell values and
 * header follow. The overloads pass shared mapping tables through every step, so later steps can
 * look up the keys recorded by earlier ones.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;

internal partial class Worksheet : SheetBase, ICellSource, IRangeSource, IActivatable, IValueConverter
{
    /// <summary>
    /// Replaces this sheet's CellValues with a copy converted for this sheet. A source without cell
    /// values leaves the current collection untouched, and a null source throws.
    /// </summary>
    internal void CopyBorders(Worksheet source)
    {
        if (source != null)
        {
            NodeCollection3 values = source.CellValues;
            if (values != null)
            {
                this.CellValues = (NodeCollection3)((ObservableList)values).Convert(this);
            }
            return;
        }
        throw new System.ArgumentNullException(@"Параметр source не должен быть ссылкой на null.");
    }
    /// <summary>
    /// Refreshes this sheet first, then replaces Merges only when the source holds at least one
    /// region. An empty source keeps the existing merges instead of clearing them.
    /// </summary>
    private void CopyRanges(RegionCollection source)
    {
        if (source != null)
        {
            this.Refresh();
            if (source.Count > 0)
            {
                this.Merges = (RegionCollection)((ObservableList)source).Convert(this);
            }
            return;
        }
        throw new System.ArgumentNullException(@"Параметр source не должен быть ссылкой на null.");
    }
    internal void CopyFrom(Worksheet source, Hashtable sheetMap, Hashtable indexMap, IDictionary nameMap, CopyFlags2 flags)
    {
        // Fresh tables are made for each call, and the same itemMap table is passed in both of the
        // last two slots, so both roles fill a single table.
        Hashtable itemMap = new Hashtable();
        Dictionary<int, int> rowMap = new Dictionary<int, int>();
        this.CopyFrom(source, sheetMap, indexMap, nameMap, flags, rowMap, itemMap, itemMap);
    }
    internal void CopyFrom(Worksheet source, Hashtable sheetMap, Hashtable indexMap, IDictionary nameMap, CopyFlags2 flags, Dictionary<int, int> rowMap, Hashtable itemMap)
    {
        // The extra map starts empty with zero capacity, so entries recorded in it are not visible
        // to the caller.
        this.CopyFrom(source, sheetMap, indexMap, nameMap, flags, rowMap, itemMap, new Hashtable(0));
    }
    internal void CopyFrom(Worksheet source, Hashtable sheetMap, Hashtable indexMap, IDictionary nameMap, CopyFlags2 flags, Dictionary<int, int> rowMap, Hashtable itemMap, Hashtable extraMap)
    {
        // Refresh runs before any step, so every copy step works on current state.
        this.Refresh();
        // Each of these pre-steps clears its own bit, so the mask passed to the base copy below no
        // longer carries it.
        if ((flags & CopyFlags2.e) != 0)
        {
            this.RemapRows(source, rowMap);
            flags &= ~CopyFlags2.e;
        }
        if ((flags & CopyFlags2.l) != 0)
        {
            this.CheckSource(source, rowMap);
            flags &= ~CopyFlags2.l;
        }
        if ((flags & CopyFlags2.i) != 0)
        {
            this.CopyCells(source, indexMap, itemMap, extraMap);
            flags &= ~CopyFlags2.i;
        }
        // The base-class copy receives only the bits that the three pre-steps did not consume.
        this.a((SheetBase)source, sheetMap, indexMap, nameMap, flags, rowMap);
        // Flag d copies the used-range bounds first, then the cell store with every mapping table,
        // then the merges and the hyperlink list.
        if ((flags & CopyFlags2.d) != 0)
        {
            this.minUsedRow = source.minUsedRow;
            base.maxUsedRow = ((SheetBase)source).maxUsedRow;
            this.minUsedColumn = source.minUsedColumn;
            this.az(source.gq());
            this.maxUsedColumn = source.maxUsedColumn;
            this.cellStore.a(source.cellStore, sheetMap, indexMap, rowMap, itemMap, nameMap);
            this.CopyRanges(source.Merges);
            this.CopyPageSetup(source.hyperlinkList);
        }
        if ((flags & CopyFlags2.h) != 0)
        {
            this.CopyProtection(source);
        }
        if ((flags & CopyFlags2.f) != 0)
        {
            this.MergeUndoLog(source);
        }
        if ((flags & CopyFlags2.c) != 0)
        {
            this.CopyEntriesFrom(source);
        }
        if ((flags & CopyFlags2.g) != 0)
        {
            this.CopyBorders(source);
        }
        if ((flags & CopyFlags2.k) != 0)
        {
            this.CopyComments(source);
        }
    }
    /// <summary>
    /// Replaces the hyperlink list with one transformed by DeepCopyHelper for this sheet, after
    /// refreshing this sheet.
    /// </summary>
    private void CopyPageSetup(HyperlinkCollection source)
    {
        this.Refresh();
        this.hyperlinkList = (HyperlinkCollection)DeepCopyHelper.TransformOrNull(source, this);
    }
    /// <summary>
    /// Copies the source's range map into Protection. When the source has none, the current
    /// Protection is kept. A null source throws.
    /// </summary>
    internal void CopyProtection(Worksheet source)
    {
        if (source != null)
        {
            ChangeLog log = source.GetRangeMap();
            if (log != null)
            {
                this.Protection = (ChangeLog)DeepCopyHelper.TransformOrNull(log, this);
            }
            return;
        }
        throw new System.ArgumentNullException(@"Параметр source не должен быть ссылкой на null.");
    }
    /// <summary>
    /// Moves or copies every row item of this sheet that falls in the source block into the target
    /// sheet. The offset passed to each item is the target origin minus the source origin; for
    /// example, source row 5 and target row 8 give a row offset of 3. A column of int.MaxValue or a
    /// row of -1 on either side stops the method after both sheets are reset.
    /// </summary>
    private void ShiftCells(int sourceRow, int sourceColumn, int rowCount, int columnCount, int targetRow, int targetColumn, Worksheet target, bool isCut)
    {
        if (target != null)
        {
            target.Reset2();
            this.Reset2();
            if (sourceColumn == int.MaxValue || targetColumn == int.MaxValue || sourceRow == -1 || targetRow == -1)
            {
                return;
            }
            KeyedItemList targetRows = target.GetSortState();
            for (int index = 0, count = this.Rows.Count; index < count; ++index)
            {
                Cursor row = this.Rows.ItemAt(index);
                Cursor moved = row.a(sourceRow, sourceColumn, rowCount, columnCount, isCut, targetRow - sourceRow, targetColumn - sourceColumn, targetRows);
                if (row.d())
                {
                    // Removing the item shifts the later items down by one, so the index and count
                    // step back and the next item is not skipped.
                    this.Rows.Remove(row);
                    --index;
                    --count;
                }
                if (moved != null)
                {
                    // Items produced by the move go into the target's sort-state list, which is
                    // why that list is fetched before the loop.
                    targetRows.AddItem(moved);
                }
            }
            return;
        }
        throw new System.ArgumentNullException(@"Параметр source не должен быть ссылкой на null.");
    }
    /// <summary>
    /// Carries cell values from the source block to the target block. When both sides are empty,
    /// nothing happens. When only the target has values, the target area is passed to ApplyRegions
    /// first. When only the source has values, the target gets its collection from GetHitTester.
    /// After propagation, any collection left with no entries is set back to null, so "no values"
    /// is always stored as null.
    /// </summary>
    private void ApplyBorder(int sourceRow, int sourceColumn, int rowCount, int columnCount, int targetRow, int targetColumn, Worksheet target, bool isCut)
    {
        if (target != null)
        {
            target.Refresh();
            this.Refresh();
            if (sourceColumn == int.MaxValue || targetColumn == int.MaxValue || sourceRow == -1 || targetRow == -1)
            {
                return;
            }
            NodeCollection3 targetValues = target.CellValues;
            bool sourceEmpty = (this.CellValues == null ? true : this.CellValues.Count == 0);
            bool targetEmpty = (targetValues == null ? true : targetValues.Count == 0);
            if (sourceEmpty)
            {
                if (targetEmpty)
                {
                    return;
                }
                // Rectangles are 0-based, so for example targetRow 3 and targetColumn 2 with 4
                // rows and 5 columns give Rectangle(1, 2, 5, 4).
                Rectangle area = new Rectangle(targetColumn - 1, targetRow - 1, columnCount, rowCount);
                targetValues.ApplyRegions(new Rectangle[] { area });
            }
            else if (targetEmpty)
            {
                targetValues = target.GetHitTester();
            }
            this.CellValues.PropagateDirty(targetValues, sourceRow, sourceColumn, targetRow, targetColumn, rowCount, columnCount, isCut);
            if (this.CellValues.Count == 0)
            {
                this.CellValues = null;
            }
            if (targetValues.Count == 0)
            {
                target.CellValues = null;
            }
            return;
        }
        throw new System.ArgumentNullException(@"Параметр source не должен быть ссылкой на null.");
    }
    /// <summary>
    /// Walks each cell of the block, finds the source merge region containing it, and adds the
    /// matching target cell to a region with the same key on the target sheet. Unmerged source
    /// cells are skipped.
    /// </summary>
    private void ApplyFill(int sourceRow, int sourceColumn, int rowCount, int columnCount, int targetRow, int targetColumn, Worksheet target, bool isCut)
    {
        if (target != null)
        {
            for (int row = 0; row < rowCount; ++row)
            {
                for (int column = 0; column < columnCount; ++column)
                {
                    // A zero-size 0-based rectangle stands for a single cell at the 1-based
                    // position.
                    Rectangle[] sourceCells = new Rectangle[] { new Rectangle(sourceColumn + column - 1, sourceRow + row - 1, 0, 0) };
                    Region2 region = this.Merges.FindRegion(sourceCells);
                    if (region == null)
                    {
                        continue;
                    }
                    if (isCut)
                    {
                        region.a(sourceCells);
                    }
                    // A new region with the same key is built for the target, so the source region
                    // object is never placed in the target collection.
                    region = new Region2(region.Key);
                    IList cells = new ArrayList();
                    Rectangle cell = new Rectangle(targetColumn + column - 1, targetRow + row - 1, 0, 0);
                    cells.Add(cell);
                    RegionCollection targetRegions = target.Merges;
                    Region2 existing = targetRegions.FindRegion(new Rectangle[] { cell });
                    // The new region is used only when the target cell is free or already belongs
                    // to a region with the same key. Otherwise the cell joins the region already
                    // there.
                    if (existing == null || existing.Key == region.Key)
                    {
                        region.c(cells);
                        targetRegions.GetOrAddRegion(region);
                    }
                    else
                    {
                        existing.c(cells);
                    }
                }
            }
            return;
        }
        throw new System.ArgumentNullException(@"Параметр source не должен быть ссылкой на null.");
    }
    /// <summary>
    /// Deletes all of this sheet's shapes, copies the source's shapes, then carries over the
    /// workbook names tied to the source. For each new name, indexMap maps the old e6 key to the
    /// new one. Local names are skipped. Names whose range lies on another sheet are ignored.
    /// Range-less names are added only when no name of that name exists yet.
    /// </summary>
    internal void CopyCells(Worksheet source, Hashtable sheetMap, Hashtable indexMap, Hashtable itemMap)
    {
        if (source != null)
        {
            // Deleting from the last index down keeps the indices still to be visited valid.
            for (int index = this.Shapes.Count - 1; index >= 0; --index)
            {
                this.Shapes.b(index).Delete();
            }
            if (sheetMap == null)
            {
                // Without a caller map, a one-entry map links this sheet's gh() value to the
                // source's.
                sheetMap = new Hashtable();
                sheetMap.Add(gh(), source.gh());
            }
            this.Shapes.CopyEntriesInto(source.Shapes, sheetMap, indexMap, CopyFlags2.d, itemMap);
            IRowSet sourceItems = source.GetWorkbook().GetNames();
            ItemCollection items = this.GetWorkbook().GetNames();
            for (int index = 0, count = sourceItems.Count; index < count; ++index)
            {
                CellFormula item = sourceItems.NotifyEntries(index);
                if (item.IsLocal())
                {
                    continue;
                }
                CellRange range = item.GetReferencedRange();
                int key = item.e6();
                if (range != null)
                {
                    if (range.GetWorksheet() == source)
                    {
                        CellFormula copy = items.CloneItem(item, this, itemMap, sheetMap);
                        indexMap[key] = copy.e6();
                    }
                }
                else if (!items.ContainsKey(item.GetName()))
                {
                    // The record is cloned, so CopyDefinition rewrites a copy and the source
                    // name's record stays unchanged.
                    MetadataRecord record = (MetadataRecord)item.GetRecord().Clone();
                    EntryCollection2.CopyDefinition(record, item.GetDocument(), sheetMap, itemMap, base.ownerWorkbook);
                    CellFormula created = items.CreateFromDescriptor(record);
                    indexMap[key] = created.e6();
                }
            }
            return;
        }
        throw new System.ArgumentNullException(@"Параметр source не должен быть ссылкой на null.");
    }
    /// <summary>
    /// The cast throws InvalidCastException when source is not a Worksheet. Three view flags are
    /// copied after the base fields, and Comments is cloned.
    /// </summary>
    internal override void CopyFrom(SheetBase source)
    {
        base.CopyFrom(source);
        Worksheet sheet = (Worksheet)source;
        this.SetSelectionLock(sheet.IsSelectionLocked());
        this.SetEnabled(sheet.IsEnabled());
        this.SetSelectionFlag(sheet.IsSelectionFull());
        this.Comments = (IndexBlock)DeepCopyHelper.CloneOrNull(sheet.Comments);
    }
    /// <summary>
    /// Replaces Header with the result of calling a on the source header, with this sheet as the
    /// argument.
    /// </summary>
    internal void CopyComments(Worksheet source)
    {
        if (source != null)
        {
            this.Header = source.Header.a(this);
            return;
        }
        throw new System.ArgumentNullException(@"Параметр source не должен быть ссылкой на null.");
    }
    /// <summary>
    /// Uses PrintFlags.Styles as the default flags.
    /// </summary>
    internal CellRange Combine(CellRange source, CellRange target)
    {
        return this.Combine(source, target, global::PrintFlags.Styles);
    }
    /// <summary>
    /// Applies the target range's options to the source range, one target-sized block at a time.
    /// When the target is on another sheet, the call is handed to that sheet. The possibly enlarged
    /// source range is returned.
    /// </summary>
    internal CellRange Combine(CellRange source, CellRange target, PrintFlags flags)
    {
        if (source != null)
        {
            if (target == null)
            {
                throw new System.ArgumentNullException(@"Параметр source не должен быть ссылкой на null.");
            }
            this.Refresh();
            if (target.GetWorksheet() != this)
            {
                Worksheet sheet = target.GetWorksheet();
                return sheet.Combine(source, target, flags);
            }
            CellRange2 targetRange = (CellRange2)target;
            CellRange2 block = (CellRange2)source;
            int row = source.FirstRow();
            int firstColumn = source.FirstColumn();
            // A single source cell is first widened to the target's size, anchored at its own
            // corner; for example, source (1,1) with a target spanning three rows and two columns
            // becomes rows 1-3 and columns 1-2.
            if (block.IsSingleCell() && !targetRange.IsSingleCell())
            {
                int lastRow = row + targetRange.GetRowStart() - targetRange.GetFirstRow();
                int lastColumn = firstColumn + targetRange.GetColumnEnd() - targetRange.FirstColumn();
                block = (CellRange2)block.GetCellByBounds(row, firstColumn, lastRow, lastColumn);
                source = block;
            }
            int sourceRows = source.GetRowStart() - row + 1;
            int sourceColumns = source.GetColumnEnd() - firstColumn + 1;
            int targetRows = target.GetRowStart() - target.FirstRow() + 1;
            int targetColumns = target.GetColumnEnd() - target.FirstColumn() + 1;
            int rowRepeats = 1;
            int columnRepeats = 1;
            // Tiling happens only when both source dimensions are exact multiples of the target's.
            // For example, a 6x4 source and a 3x2 target give 2x2 blocks. Otherwise a single
            // target-sized block is taken at the source origin.
            if (sourceRows % targetRows == 0 && sourceColumns % targetColumns == 0)
            {
                rowRepeats = sourceRows / targetRows;
                columnRepeats = sourceColumns / targetColumns;
            }
            for (int rowIndex = 0; rowIndex < rowRepeats; ++rowIndex)
            {
                int column = firstColumn;
                for (int columnIndex = 0; columnIndex < columnRepeats; ++columnIndex)
                {
                    block = (CellRange2)source.GetCellByBounds(row, column, row + targetRows - 1, column + targetColumns - 1);
                    // Every block must report HasNoEntries, or the whole call fails with
                    // XlsInvalidRangeException. Blocks handled before the failing one keep their
                    // applied options.
                    if (!block.HasNoEntries())
                    {
                        throw new Valrozo.Documents.Xls.XlsInvalidRangeException();
                    }
                    this.ApplyRangeOptions(targetRange, block, flags);
                    column += targetColumns;
                }
                row += targetRows;
            }
            return source;
        }
        throw new System.ArgumentNullException(@"Параметр source не должен быть ссылкой на null.");
    }
}
