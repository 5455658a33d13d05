/*
 * Stores, creates and restructures the sheet's cells. Cells live in cellStore, keyed by row and
 * column or by a packed long key. Per-column data sits in the `cells` array, indexed by 1-based
 * column number. Cell lookups return a cached range, wrap a stored record, or create and register
 * a new range. Insert and remove operations validate against the workbook limits before changing
 * anything, then shift protection, names, stored cells and per-column data in a fixed order.
 * Nearly every entry point calls Refresh first, and Initialize must have run so that cellStore and
 * `cells` exist.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;

internal partial class Worksheet : SheetBase, ICellSource, IRangeSource, IActivatable, IValueConverter {

    /// <summary>
    /// Copies a rowCount by columnCount block of a DataView into cells, starting at firstRow and
    /// firstColumn. Null and DBNull values leave their cells untouched. Each column's kind is fixed
    /// by the first non-null value seen in it, because ClassifyValue caches it in `kinds`. A later
    /// row holding another type still takes that first kind's branch.
    /// </summary>
    private void FillFromView(DataView view, int firstRow, int firstColumn, int rowCount, int columnCount) {
        // The kind cache is keyed by the column offset and shared by every row of this fill.
        Hashtable kinds = new Hashtable(columnCount);
        for (int rowIndex = 0; rowIndex < rowCount; rowIndex++) {
            DataRowView row = view[rowIndex];
            for (int columnIndex = 0; columnIndex < columnCount; columnIndex++) {
                object value = row[columnIndex];
                if (value == null || value is DBNull) {
                    continue;
                }
                CellKind kind = this.ClassifyValue(value, columnIndex, kinds);
                // Offsets are zero-based, so view row 0 lands on firstRow and view column 0 on
                // firstColumn.
                CellRange cell = this.GetCell(firstColumn + columnIndex, firstRow + rowIndex);
                switch (kind) {
                case CellKind.Text:
                    cell.SetNumberFormat((string)value);
                    break;
                case CellKind.Date:
                    cell.DateValue((DateTime)value);
                    break;
                case CellKind.Time:
                    cell.SetTimeValue((TimeSpan)value);
                    break;
                default:
                    cell.SetValue(value);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Looks up the entry at index in the source document's cell format list, then resolves it
    /// against this workbook's list through the shared map, returning an index valid here.
    /// </summary>
    internal int ComputeSlot(int index, Document2 source, Hashtable map) {
        return base.ownerWorkbook.GetCellFormats().a(source.GetCellFormats().a(index), map);
    }

    /// <summary>
    /// base.Initialize runs first so that ownerWorkbook is available for sizing the column array
    /// below.
    /// </summary>
    internal override void Initialize() {
        base.Initialize();
        fontMetrics = new CellFormula.ChangeHandler(this.OnValueChanged);
        cellStore = new CellStore(this.Owner(), this);
        Header = new CellBuilder(this.Owner(), (object)this);
        Shapes = new EntryCollection2(this.Owner(), this);
        dataBinding = new DataBinding(this.Owner(), this);
        Rows = new KeyedItemList(this.Owner(), this);
        Merges = new RegionCollection(this.Owner(), this);
        // Two slots beyond ColumnCount allow 1-based column numbers to index the array directly,
        // and leave room for ShiftCells2's reads of index - 1 and index + count.
        cells = new CellData[base.ownerWorkbook.ColumnCount() + 2];
        at(base.ownerWorkbook.GetWorksheets().Count);
        dirtyFrames = new ArrayList();
        this.b(this.Owner().p());
        c(this.Owner().r());
        g(this.Owner().i());
        // Subscribes only after every field above exists, so a refresh callback never meets an
        // unset store.
        SubscribeRefresh();
    }

    /// <summary>
    /// Resolves the style index for the position, then lets LoadCell return or create the range
    /// with that style.
    /// </summary>
    internal CellRange GetCell(int column, int row) {
        return this.LoadCell(column, row, this.ComputeSpanLength(row, column));
    }

    /// <summary>
    /// The lookup runs in three steps. An existing range object in the store wins. Otherwise a
    /// stored record is wrapped through AddEntry. Only when neither exists is a new single-cell
    /// range created, given `style`, and registered, so the next call hits the first step. The
    /// style is applied only to newly created ranges.
    /// </summary>
    internal CellRange LoadCell(int column, int row, int style) {
        this.Refresh();
        CellRange existing = cellStore.f(row, column);
        if (existing != null) {
            return existing;
        }
        RecordBase2 record = (object)cellStore.b(row, column) as RecordBase2;
        if (record != null) {
            return this.AddEntry(record);
        }
        CellRange2 range = this.GetOwner2().a((object)this, column, row, column, row);
        // Skips the style write when the new range already carries the requested index.
        if (range.fn() != style) {
            range.a((ushort)style);
        }
        cellStore.a(row, column, range);
        return range;
    }

    /// <summary>
    /// Scans index from UsedFirstRow to UsedLastRow at the given row and reports the first and last
    /// positions the store holds. Both stay -1 when nothing is found. Because the scan ascends,
    /// `first` is set once at the first hit and `last` ends at the final hit.
    /// </summary>
    internal void GetColumnExtent(int row, out int first, out int last) {
        this.Refresh();
        last = -1;
        first = -1;
        int end = UsedLastRow();
        for (int column = this.UsedFirstRow(); column <= end; column++) {
            long key = CellRange2.ToLinearIndex(row, column);
            if (!cellStore.i(key)) {
                continue;
            }
            if (last < column) {
                last = column;
            }
            if (first == -1) {
                first = column;
            }
        }
    }

    /// <summary>
    /// Column numbers start at 1. A column with no stored data returns the sheet default bo(), and
    /// an entry whose l() is true returns 0. Otherwise the stored k() value is divided by 256, so
    /// 2560 gives 10.0.
    /// </summary>
    internal double GetScale(int column) {
        if (column < 1) {
            throw new ArgumentOutOfRangeException(Module.Decode("", 5));
        }
        this.Refresh();
        CellData data = cells[column];
        if (data == null) {
            return bo();
        }
        if (data.l()) {
            return 0d;
        }
        return data.k() / 256d;
    }

    /// <summary>
    /// Returns the cached used-area fields after Refresh without scanning the store.
    /// </summary>
    internal void GetBounds(out int firstColumn, out int firstRow, out int lastColumn, out int lastRow) {
        this.Refresh();
        firstColumn = minUsedColumn;
        lastColumn = maxUsedColumn;
        firstRow = minUsedRow;
        lastRow = base.maxUsedRow;
    }

    /// <summary>
    /// Row numbers must be between 1 and RowCount, and the snapshot index is zero-based. With no
    /// snapshot the default cp() is returned, and a packed snapshot gives 0. Otherwise the stored
    /// size is in twentieths, so 300 gives 15.0. The bool argument is ignored.
    /// </summary>
    internal double GetHeight(int row, bool unused) {
        if (row < 1 || row > base.ownerWorkbook.RowCount()) {
            throw new ArgumentOutOfRangeException(Module.Decode("", 7));
        }
        BinaryTableReader info = GetSnapshot(row - 1, false);
        if (info == null) {
            return this.cp();
        }
        if (info.IsPacked()) {
            return 0d;
        }
        return info.GetMaxSize() / 20d;
    }

    /// <summary>
    /// The record must be non-null and castable to CellAddress, or the cast throws. Its stored
    /// coordinates are zero-based, so one is added before growing the used column and row extent to
    /// include it.
    /// </summary>
    internal void SetRecord(long key, RecordBase2 record) {
        if (record == null) {
            throw new ArgumentNullException(Module.Decode("", 9));
        }
        this.Refresh();
        CellAddress address = (CellAddress)(object)record;
        this.SetMinimumColumn(address.RightValue() + 1);
        this.SetMinimumRow(address.LeftValue() + 1);
        cellStore.c(key, address);
    }

    /// <summary>
    /// Only single-cell ranges may occupy one position. A multi-cell range throws before the store
    /// is touched.
    /// </summary>
    internal void AssignValue(int column, int row, CellRange2 value) {
        if (!value.IsSingleCell()) {
            throw new ArgumentException(Module.Decode("", 8));
        }
        this.Refresh();
        cellStore.a(row, column, value);
    }

    /// <summary>
    /// A non-null record that is not a CellAddress reaches the store as null through the `as` cast.
    /// </summary>
    internal void AssignRecord(int column, int row, RecordBase2 record) {
        if (record == null) {
            throw new ArgumentNullException(Module.Decode("", 14));
        }
        this.Refresh();
        cellStore.b(row, column, (object)record as CellAddress);
    }

    /// <summary>
    /// Converts size to points and, because create is true, makes a snapshot for the 1-based index
    /// if none exists. A size of 0 only marks the snapshot packed and returns, with no stored-size
    /// change and no notification. Otherwise the size is stored in twips, so 12.5 pt becomes 250.
    /// The compressed flag, used range and go() are updated only when that stored value changes,
    /// but notify fires whenever it is set.
    /// </summary>
    internal void ApplyWidth(int index, double size, bool compressed, MeasureUnit unit, bool notify) {
        size = UnitConversion.Instance.ConvertUnits(size, unit, MeasureUnit.Point);
        BinaryTableReader info = GetSnapshot(index - 1, true);
        if (size == 0d) {
            info.SetPacked(true);
            return;
        }
        ushort twips = (ushort)Math.Round(size * 20d);
        if (info.GetMaxSize() != twips) {
            info.SetMaxSize(twips);
            info.SetCompressed(compressed);
            this.SetMinimumRow(index);
            this.go();
        }
        if (notify) {
            OnScaleChanged(index, size);
        }
    }

    /// <summary>
    /// Inserts a single position using the Standard tier, which leaves the new slots with default
    /// data.
    /// </summary>
    internal void InsertOne(int index) {
        InsertCells(index, 1, Tier.Standard);
    }

    internal void InsertRange(int index, int count) {
        InsertCells(index, count, Tier.Standard);
    }

    /// <summary>
    /// All four checks run before any mutation, so a rejected insert changes nothing. Protection
    /// and names are then shifted, existing content right of index is moved count places,
    /// per-column data is shifted, template formatting is written, stored cells are shifted, and
    /// the final gy().a call completes the operation.
    /// </summary>
    internal void InsertCells(int index, int count, Tier mode) {
        int message = 17;
        this.Refresh();
        if (index < 1 || index > base.ownerWorkbook.ColumnCount()) {
            throw new ArgumentOutOfRangeException(Module.Decode("", message));
        }
        if (!TryExpandRight(index, count, mode)) {
            throw new ArgumentException(Module.Decode("", message));
        }
        if (!gy().a(index, count, false, base.ownerWorkbook.ColumnCount())) {
            throw new ArgumentException(Module.Decode("", message));
        }
        if (count < 1 || count > base.ownerWorkbook.ColumnCount()) {
            throw new ArgumentOutOfRangeException(Module.Decode("", message), (object)count, Module.Decode("", message));
        }
        // Captured before it may be raised to index below.
        int first = minUsedColumn;
        if (Protection != null) {
            Protection.b(index, count);
        }
        base.ownerWorkbook.GetNames().a(index, count, gh());
        // Content moves only when the insertion point is at or left of the last used column and
        // the used rows form a valid range.
        if (index <= maxUsedColumn && minUsedRow > 0 && minUsedRow <= base.ownerWorkbook.RowCount()) {
            // Only columns from index rightward move. For example, with used columns 3..8, an
            // insert at 5 with count 2 moves columns 5..8 so they start at column 7.
            if (index >= first) {
                first = index;
            }
            CellRange region = this.GetRangeAccess().GetCellByBounds(minUsedRow, first, base.maxUsedRow, maxUsedColumn);
            PrintFlags flags = PrintFlags.Wrap | PrintFlags.Merged;
            this.a(this.GetRangeAccess().GetCell(minUsedRow, first + count), region, flags, false);
            this.ShiftCells2(index, count, mode);
        }
        this.WriteColumns(index, count, mode, false);
        this.ShiftCells(index, count, mode, false);
        gy().a(index, count, false, false);
    }

    /// <summary>
    /// Walks from the last column down to index + count so each source slot is read before it is
    /// overwritten. Each moved entry gets its zero-based target position written into both position
    /// fields. With index 3 and count 2, cells[5] receives cells[3], and both cells[3] and cells[4]
    /// end up cleared. Backward then copies the column left of index into the new slots. Forward
    /// copies the entry now at index + count, which was originally at index. Standard leaves the
    /// new slots empty.
    /// </summary>
    private void ShiftCells2(int index, int count, Tier mode) {
        this.Refresh();
        CellData data = null;
        for (int target = base.ownerWorkbook.ColumnCount(); target > index + count - 1; target--) {
            int source = target - count;
            data = cells[source];
            if (data != null) {
                ushort position = (ushort)(target - 1);
                data.d(position);
                data.b(position);
            }
            cells[target] = data;
            cells[source] = null;
        }
        data = null;
        if (mode == Tier.Backward) {
            data = cells[index - 1];
        } else if (mode == Tier.Forward) {
            data = cells[index + count];
        }
        if (data == null) {
            return;
        }
        int end = index + count;
        for (int target = index; target < end; target++) {
            // Each new slot receives its own clone, taken from the previous clone, so the slots
            // share no instance.
            data = (CellData)data.Clone();
            ushort position = (ushort)(target - 1);
            data.d(position);
            data.b(position);
            cells[target] = data;
        }
    }

    internal void RemoveOne(int index) {
        this.RemoveCells(index, 1, Tier.Standard);
    }

    internal void RemoveRange(int index, int count) {
        this.RemoveCells(index, count, Tier.Standard);
    }

    /// <summary>
    /// Validates index against RowCount, then requires TryExpandLeft and the gy().a check to pass
    /// before anything changes. When index lies within the used rows, one of two paths runs. If
    /// minUsedColumn is at least ColumnCount, maxUsedRow grows by count and the row storage is
    /// shifted directly from index - 1. Otherwise the block from index to maxUsedRow is moved count
    /// rows further down through this.a. Template rows and cell shifting follow, and the closing
    /// gy().a call runs even when no rows were in use.
    /// </summary>
    internal void RemoveCells(int index, int count, Tier mode) {
        int message = 7;
        this.Refresh();
        if (index < 1 || index > base.ownerWorkbook.RowCount()) {
            throw new ArgumentOutOfRangeException(Module.Decode("", message));
        }
        if (!TryExpandLeft(index, count, mode)) {
            throw new ArgumentException(Module.Decode("", message));
        }
        if (!gy().a(index, count, true, base.ownerWorkbook.RowCount())) {
            throw new ArgumentException(Module.Decode("", message));
        }
        if (Protection != null) {
            Protection.e(index, count);
        }
        base.ownerWorkbook.GetNames().b(index, count, gh());
        if (index <= base.maxUsedRow) {
            if (minUsedColumn >= base.ownerWorkbook.ColumnCount()) {
                base.maxUsedRow += count;
                cellStore.GetRows().a(index - 1, count);
            } else {
                int first = index;
                CellRange region = this.GetRangeAccess().GetCellByBounds(first, minUsedColumn, base.maxUsedRow, maxUsedColumn);
                PrintFlags flags = PrintFlags.Wrap | PrintFlags.Merged;
                CellRange target = this.GetRangeAccess().GetCellByBounds(first + count, minUsedColumn, base.maxUsedRow + count, maxUsedColumn);
                this.a(target, region, flags, true);
            }
            this.WriteColumns(index, count, mode, true);
            this.ShiftCells(index, count, mode, true);
        }
        gy().a(index, count, true, false);
    }

    /// <summary>
    /// Ranges on different targets never intersect and return null. Each range becomes a rectangle
    /// with columns on the x-axis and rows on the y-axis. An empty intersection gives null;
    /// otherwise a range is built on `first` from the common rectangle's edges.
    /// </summary>
    internal CellRange IntersectRegion(CellRange first, CellRange second) {
        if (first == null) {
            throw new ArgumentNullException(Module.Decode("", 1));
        }
        if ((object)first.GetTargetProxy() != (object)second.GetTargetProxy()) {
            return null;
        }
        Rectangle firstBounds = Rectangle.FromLTRB(first.FirstColumn(), first.FirstRow(), first.GetColumnEnd(), first.GetRowStart());
        Rectangle secondBounds = Rectangle.FromLTRB(second.FirstColumn(), second.FirstRow(), second.GetColumnEnd(), second.GetRowStart());
        Rectangle common = Rectangle.Intersect(firstBounds, secondBounds);
        if (common == Rectangle.Empty) {
            return null;
        }
        return first.GetCellByBounds(common.Top, common.Left, common.Bottom, common.Right);
    }

    /// <summary>
    /// Returns true only when the buffer has tokens, its first token is of Numeric kind, and the
    /// store holds a cell at the buffer's position. That position is stored zero-based and
    /// converted to 1-based. A null or empty token array gives false.
    /// </summary>
    internal bool HasContent(CellBuffer buffer) {
        if (buffer == null || buffer.j() == null || buffer.j().Length == 0) {
            return false;
        }
        FormulaToken token = buffer.j()[0];
        if (token.w() != TokenKind3.Numeric) {
            return false;
        }
        return !(this.GridCoreAccess().i(((DataRecordBase)buffer).LeftValue() + 1, buffer.RightValue() + 1) == null);
    }

    /// <summary>
    /// A record at key that is not a CellBuffer counts as absent.
    /// </summary>
    internal bool ContainsRecord(long key) {
        this.Refresh();
        CellBuffer buffer = (object)cellStore.l(key) as CellBuffer;
        return buffer != null && HasContent(buffer);
    }

    /// <summary>
    /// An index is free when ComputeSpan returns 0 for every used row. An empty used-row range
    /// therefore counts as free.
    /// </summary>
    private bool HasFreeColumn(int index) {
        for (int row = minUsedRow; row <= base.maxUsedRow; row++) {
            if ((int)ComputeSpan(row, index, false) != 0) {
                return false;
            }
        }
        return true;
    }

    private bool CanMoveTo(int index) {
        return this.CheckSlot(index, true);
    }

    /// <summary>
    /// An index outside the used columns is free at once. Inside them, any stored record in a used
    /// row makes the index occupied. The exception is when ignoreBlank is set and the record is a
    /// Blank whose style is the default or 0. For example, a Blank with the default style is passed
    /// over, while a Blank with any other style returns false.
    /// </summary>
    private bool CheckSlot(int index, bool ignoreBlank) {
        int message = 9;
        this.Refresh();
        if (index < 1 || index > base.ownerWorkbook.ColumnCount()) {
            throw new ArgumentOutOfRangeException(Module.Decode("", message), (object)index, Module.Decode("", message));
        }
        if (index < minUsedColumn || index > maxUsedColumn) {
            return true;
        }
        int defaultStyle = base.ownerWorkbook.GetDefaultStyleIndex();
        for (int row = minUsedRow; row <= base.maxUsedRow; row++) {
            long key = CellRange2.ToLinearIndex(index, row);
            if (!cellStore.i(key)) {
                continue;
            }
            bool occupied = true;
            CellAddress address = cellStore.l(key);
            if (ignoreBlank && address.ek() == RecordKind2.Blank) {
                int style = address.ShortValue();
                if (style == defaultStyle || style == 0) {
                    occupied = false;
                }
            }
            if (occupied) {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// A column with no stored data counts as empty; otherwise the result is the negation of its
    /// l() flag.
    /// </summary>
    internal bool IsCellEmpty(int index) {
        if (index < 1 || index > base.ownerWorkbook.ColumnCount()) {
            throw new ArgumentOutOfRangeException(Module.Decode("", 0), (object)index, Module.Decode("", 0));
        }
        this.Refresh();
        CellData data = cells[index];
        if (data == null) {
            return true;
        }
        return !data.l();
    }
}
