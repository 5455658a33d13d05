/*
 * Keeps a worksheet as two maps keyed by a 16-bit index: one holds a Column2 record per index, and
 * the other holds, per index, a map from 0–255 to CellSource entries. Each Add*Event method builds
 * a typed record from RecordFactory2, sets its coordinates and passes it to AddEvent, which
 * creates the Column2 entry if needed and stores the cell. The range helpers create missing
 * entries lazily, only as their sequences are walked. Enumerating the table as BiffRecords walks
 * the Column2 entries in blocks of 32: it yields each block's Column2 records, then their cells'
 * records, then one record that BuildSequence builds from the positions those records report. Text
 * and formula cells need SetDocument to have been called first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// XLS Worksheet
/// </summary>
class CellTable : SheetStreamBase, IEnumerable<BiffRecord>
{
    /// <summary>
    /// Equal to the block size written as the literal 32 in GetEnumerator; changing this constant
    /// alone does not change that loop.
    /// </summary>
    public const Int32 PageSize = 32;
    /// <summary>
    /// Equal to the factor written as the literal 20 in SetDurationSeconds; that method does not
    /// read this constant.
    /// </summary>
    public const Int32 TicksPerStep = 20;
    /// <summary>
    /// Equal to the span 0..255 that EnumerateNotesCore clamps column indexes to.
    /// </summary>
    public const Int32 MaxIndex = 256;

    /// <summary>
    /// XLS Workbook
    /// </summary>
    private PageSetupSource document;
    /// <summary>
    /// Columns
    /// </summary>
    private BlockMap<UInt16, Column2> columnMap;
    /// <summary>
    /// Cells
    /// </summary>
    private BlockMap<UInt16, BlockMap<UInt16, CellSource>> cellMap;
    /// <summary>
    /// Holds the largest h() value seen among the Column2 records during the latest GetEnumerator
    /// pass; each pass first resets it to 0.
    /// </summary>
    private UInt16 cursorIndex;

    /// <summary>
    /// XLS Worksheet class constructor
    /// </summary>
    public CellTable()
    {
        // Both maps are created here so that every other member can assume they are non-null. The
        // document stays null until SetDocument is called.
        SetColumns(new BlockMap<UInt16, Column2>());
        SetChannels(new BlockMap<UInt16, BlockMap<UInt16, CellSource>>());
    }
    /// <summary>
    /// Gets the XLS Workbook
    /// </summary>
    public PageSetupSource GetDocument()
    {
        return document;
    }
    /// <summary>
    /// Sets the XLS Workbook
    /// </summary>
    public void SetDocument(PageSetupSource value)
    {
        this.document = value;
    }
    /// <summary>
    /// Reading through the indexer goes through GetFirstNote, so it creates the Column2 entry, the
    /// cell map and the cell when they are missing. A read can therefore grow the table.
    /// </summary>
    public CellSource this[Int32 r, Int32 c]
    {
        get { return GetFirstNote(r, c); }
    }
    /// <summary>
    /// Walks the Column2 entries in the map's enumeration order and returns the first key that also
    /// has a cell map. A cell map with no entries still counts. It returns 0 when none match, which
    /// cannot be told apart from a match on key 0.
    /// </summary>
    public UInt32 FindFirstUsedColumn()
    {
        foreach (KeyValuePair<UInt16, Column2> item in this.GetColumns())
        {
            if (this.GetChannels().ContainsKey(item.Key))
            {
                return item.Key;
            }
        }
        return 0;
    }
    /// <summary>
    /// Walks the Column2 entries by position from the last to the first and returns one past the
    /// first key that has a cell map, so the end is exclusive. Example: a last matching key of 9
    /// gives 10, and no match gives 0.
    /// </summary>
    public UInt32 FindLastUsedColumnEnd()
    {
        Int32 itemIndex = this.GetColumns().Count - 1;

        while (!(itemIndex < 0))
        {
            if (this.GetChannels().ContainsKey(this.GetColumns()[itemIndex].Key))
            {
                return Convert.ToUInt32(this.GetColumns()[itemIndex].Key) + 1;
            }
            itemIndex--;
        }
        return 0;
    }
    /// <summary>
    /// Takes the key at position 0 of every non-empty cell map and keeps the smallest. Example: if
    /// those keys are 4 and 2, the result is 2. Empty cell maps are skipped, and the result is 0
    /// when none has entries.
    /// </summary>
    public UInt32 FindFirstNoteTick()
    {
        UInt32? firstColumnWithContent = null;
        foreach (KeyValuePair<UInt16, BlockMap<UInt16, CellSource>> keyValuePair in this.GetChannels())
        {
            if (keyValuePair.Value.Count > 0)
            {
                if (firstColumnWithContent != null ? (Convert.ToUInt32(keyValuePair.Value[0].Key) < firstColumnWithContent) : true)
                {
                    firstColumnWithContent = Convert.ToUInt32(keyValuePair.Value[0].Key);
                }
            }
        }
        if (firstColumnWithContent == null)
        {
            return 0;
        }
        return firstColumnWithContent.Value;
    }
    /// <summary>
    /// Same scan as FindFirstNoteTick, but run backwards over the cell maps. It keeps the largest
    /// key found at each map's last position and returns that key plus one. Example: last keys of 7
    /// and 12 give 13. It returns 0 if every cell map is empty.
    /// </summary>
    public UInt32 FindLastNoteTickEnd()
    {
        UInt32? lastColumnWithContent = null;
        Int32 itemIndex = this.GetChannels().Count - 1;
        while (!(itemIndex < 0))
        {
            if (this.GetChannels()[itemIndex].Value.Count > 0)
            {
                if (lastColumnWithContent != null ? (Convert.ToUInt32(this.GetChannels()[itemIndex].Value[this.GetChannels()[itemIndex].Value.Count - 1].Key) > lastColumnWithContent) : true)
                {
                    lastColumnWithContent = Convert.ToUInt32(this.GetChannels()[itemIndex].Value[this.GetChannels()[itemIndex].Value.Count - 1].Key);
                }
            }
            itemIndex--;
        }
        if (lastColumnWithContent == null)
        {
            return 0;
        }
        return lastColumnWithContent.Value + 1;
    }

    /// <summary>
    /// Columns
    /// </summary>
    public BlockMap<UInt16, Column2> GetColumns()
    {
        // Returns the live map, not a copy, so callers that add to it or remove from it change
        // this table directly.
        return columnMap;
    }
    private void SetColumns(BlockMap<UInt16, Column2> value)
    {
        this.columnMap = value;
    }
    /// <summary>
    /// Cells
    /// </summary>
    public BlockMap<UInt16, BlockMap<UInt16, CellSource>> GetChannels()
    {
        return cellMap;
    }
    private void SetChannels(BlockMap<UInt16, BlockMap<UInt16, CellSource>> value)
    {
        this.cellMap = value;
    }

    /// <summary>
    /// Gets the column
    /// </summary>
    /// <param name="c">Column index</param>
    /// <returns>Columns info</returns>
    public Column2 GetColumn(Int32 c)
    {
        // Creates and registers the Column2 entry when it is missing, so GetColumn never returns
        // null. Every setter below (Activate, SetDuration and the others) relies on this.
        return this.GetOrCreateColumn(c);
    }

    /// <summary>
    /// gets the cell stream value and OBJ id-s for the specified coordinates
    /// </summary>
    /// <param name="r">Row Index</param>
    /// <param name="c">Column index</param>
    /// <returns>!= null if exists, null if not</returns>
    public CellSource FindNote(Int32 r, Int32 c)
    {
        // Lookup only: unlike GetFirstNote, nothing is created. It returns null unless the Column2
        // entry, the cell map and the cell all exist.
        if (this.GetColumns().ContainsKey((ushort)r))
        {
            if (this.GetChannels().ContainsKey((ushort)r))
            {
                if (this.GetChannels()[(ushort)r].Value.ContainsKey((ushort)c))
                {

                    return this.GetChannels()[(ushort)r].Value[(ushort)c].Value;
                }
            }
        }
        return null;
    }
    /// <summary>
    /// gets the cell stream value and OBJ id-s for the specified coordinates
    /// </summary>
    /// <param name="r">Row Index</param>
    /// <param name="c">Column index</param>
    /// <returns>the cell, created when missing</returns>
    public CellSource GetFirstNote(Int32 r, Int32 c)
    {
        // Asks for the one-column range c..c with creation enabled, so the first MoveNext creates
        // any missing entries. If c is above 255, the clamp sets the end to 255 while the start
        // stays at c, so the range is empty and nothing is created.
        IEnumerable<CellSource> cells = this.EnumerateNotesInRange(r, c, c);
        IEnumerator<CellSource> enumerator = cells.GetEnumerator();
        enumerator.MoveNext();

        return enumerator.Current;
    }
    /// <summary>
    /// gets the row cell (cells stream values + OBJ id-s lists)
    /// </summary>
    /// <param name="row">Row Index</param>
    public IEnumerable<CellSource> GetNotesInColumn(Int32 row)
    {
        // Covers the full span 0..255, so walking the whole sequence creates all 256 cells in that
        // row's cell map.
        return this.EnumerateNotesInRange(row, 0, 255);
    }

    /// <summary>
    /// gets the row cell (cells stream values + OBJ id-s lists)
    /// </summary>
    /// <param name="r">Row Index</param>
    /// <param name="c1">First column</param>
    /// <param name="c2">Last column</param>
    public IEnumerable<CellSource> EnumerateNotesInRange(Int32 r, Int32 c1, Int32 c2)
    {
        // Always runs with creation enabled; see EnumerateNotesCore.
        return this.EnumerateNotesCore(r, c1, c2, false);
    }

    /// <summary>
    /// gets the row cell (cells stream values + OBJ id-s lists)
    /// </summary>
    /// <param name="r">Row Index</param>
    /// <param name="c1">First column</param>
    /// <param name="c2">Last column</param>
    /// <param name="noCreation">should a missing row be left uncreated</param>
    public IEnumerable<CellSource> EnumerateNotesCore(Int32 r, Int32 c1, Int32 c2, Boolean noCreation)
    {
        // The clamp keeps the range within 0..255. Example: c1 = -5 and c2 = 300 become 0..255.
        if (c1 < 0)
        {
            c1 = 0;
        }

        if (c2 > 255)
        {
            c2 = 255;
        }

        // This is an iterator, so this check and every creation below run only when the caller
        // starts to enumerate. A caller that stops early leaves the later cells uncreated.
        if (!this.GetColumns().ContainsKey((ushort)r))
        {
            if (noCreation)
            {
                yield break;
            }
            // Registers a Column2 entry for r before the cell map is made, so the two maps stay
            // keyed together.
            this.GetOrCreateColumn(r);
        }

        BlockMap<UInt16, CellSource> cells;
        if (!this.GetChannels().ContainsKey((ushort)r))
        {
            if (noCreation)
            {
                yield break;
            }
            cells = new BlockMap<UInt16, CellSource>();
            // The new cell map is stored before any cells are added, so cells created during
            // enumeration land in the shared structure.
            this.GetChannels().Add((ushort)r, cells);
        }
        else
        {
            cells = this.GetChannels()[(ushort)r].Value;
        }

        for (Int32 j = c1; j <= c2; j++)
        {
            if (!cells.ContainsKey((ushort)j))
            {
                // A missing position gets an empty CellSource, so every index in the range yields
                // a non-null entry.
                cells.Add((ushort)j, new CellSource());
            }
            else if (noCreation)
            {
                yield break;
            }
            yield return cells[(ushort)j].Value;
        }
    }

    public IEnumerable<CellSource> EnumerateNoteRange(Int32 r1, Int32 c1, Int32 r2, Int32 c2)
    {
        // Rows r1..r2 are inclusive and run in ascending order; each row is walked over c1..c2
        // with creation enabled. If r1 > r2, nothing is yielded.
        for (Int32 i = r1; i <= r2; i++)
        {
            foreach (CellSource cell in this.EnumerateNotesInRange(i, c1, c2))
            {
                yield return cell;
            }
        }
    }

    public void IncrementVelocities(int column1, int column2)
    {
        // Both bounds must fit a UInt16. If column1 > column2 after this check, the loop does not
        // run.
        if ((column1 < 0 || column1 > UInt16.MaxValue) || (column2 < 0 || column2 > UInt16.MaxValue))
        {
            throw new ArgumentOutOfRangeException();
        }

        for (Int32 i = column1; i <= column2; i++)
        {
            Column2 column = GetColumn(i);
            // Reads the current level through h() and writes the increment through a(), capped at
            // 7. Example: 6 becomes 7, and 7 stays 7. Each index is created through GetColumn if
            // it is missing.
            Byte level = column.h().Value;
            if (level + 1 <= 7)
            {
                column.a(new Byte?((Byte)(level + 1)));
            }
            else
            {
                column.a(new Byte?((Byte)7));
            }
        }
    }
    public void ClearVelocities(Int32 column1, Int32 column2)
    {
        // Uses the same UInt16 bounds as IncrementVelocities and writes 0 through a() for every
        // index in the range, creating missing entries.
        if ((column1 >= 0 && column1 <= UInt16.MaxValue) && (column2 >= 0 && column2 <= UInt16.MaxValue))
        {
            for (Int32 i = column1; i <= column2; i++)
            {
                Column2 column = GetColumn(i);
                Byte level = column.h().Value;
                column.a(new Byte?(0));
            }
        }
        else
        {
            throw new ArgumentOutOfRangeException();
        }
    }
    public void Flush()
    {
    }
    public void StampNoteEvents(int first_row, int first_column, int last_row, int last_column)
    {
        // The enumeration creates any missing cells in the rectangle, so every position receives a
        // record.
        foreach (CellSource cell in this.EnumerateNoteRange(first_row, first_column, last_row, last_column))
        {
            // The byte table and the record are built inside the loop, so each cell gets its own
            // instance and no BiffRecord is shared between cells.
            Byte[] blankContent = { 0x01, 0x02, 0x06, 0x00, 0x00, 0x00, 0x00, 0x00,
                                      0x0F, 0x00 };
            BlankCellRecord c = new BlankCellRecord(new BiffRecord((Int16)0x201, 0x06, blankContent, new Int64(), new Int64(), blankContent.LongLength));
            // Passes cell.g() and cell.a() into the new record before it is handed to cell.a, so
            // the record is built from values the cell held before the call.
            c.c(cell.g());
            c.a(cell.a());
            cell.a(c);
        }
    }
    public void SetRowFillColors(int first_row, byte first_blank_fill_color, int last_row, byte last_blank_fill_color)
    {
    }

    public void ApplyPitch(int first_column, int last_column)
    {
    }

    public void ApplyVolume(int first_column, int last_column)
    {
    }

    public void ApplyProgram(int column)
    {
    }

    public void SetDuration(int row, int cell_count)
    {
        // Clamps cell_count to the range 2..0x2000. Example: 0 becomes 2, 10000 becomes 8192, and
        // 300 stays 300.
        if (cell_count <= 0x2000)
        {
            if (cell_count < 2)
            {
                cell_count = 2;
            }
        }
        else
        {
            cell_count = 0x2000;
        }
        // The row index is used as the key of the Column2 entry, which is created if it is
        // missing.
        Column2 column = this.GetColumn(row);
        column.c(new UInt16?((UInt16)cell_count));
    }
    public void SetDurationSeconds(int r, int width)
    {
        // Converts the width from unit Level8.f to unit Level8.g, then multiplies by 20 and
        // rounds. Example: a converted value of 15 becomes 300. The UInt16 cast happens before
        // SetDuration applies its clamp.
        Double tmp = UnitConverter.Instance.ConvertUnit((double)width, Level8.f, Level8.g);
        UInt16 xls_width = (UInt16) Math.Round(tmp * 20d);
        this.SetDuration(r, xls_width);
    }

    public void Activate(Int32 r)
    {
        // Writes 1 through e() on the Column2 entry, creating the entry first if it is missing;
        // Deactivate writes 0 the same way.
        Column2 column = GetColumn(r);
        column.e(new Byte?(1));
    }
    public void Deactivate(Int32 r)
    {
        Column2 column_ = GetColumn(r);
        column_.e(new Byte?(0));
    }

    public void RemoveColumn(Int32 c)
    {
        if (c < 0 && c > UInt16.MaxValue)
        {
            throw new ArgumentException();
        }
        // The cell map is removed only when a Column2 entry was removed, so a cell map stored
        // under a key with no Column2 entry stays in place.
        if (this.GetColumns().Remove((ushort)c))
        {
            this.GetChannels().Remove((ushort)c);
        }
    }
    public void RemoveColumns(Int32 c, Int32 count)
    {
        if (c < 0 && c > UInt16.MaxValue)
        {
            throw new ArgumentException();
        }
        // This removes keys c+count-1 down to c; a count of 0 or less removes
        // nothing.
        while (count > 0)
        {
            // Keys are cast to ushort, so c+count-1 above 65535 wraps to a low row.
            if (this.GetColumns().Remove((ushort)(c + count - 1)))
            {
                // Removes the cell map only when the matching Column2 entry existed, which mirrors
                // RemoveColumn.
                this.GetChannels().Remove((ushort)(c + count - 1));
            }
            count--;
        }
    }
    public Column2 GetOrCreateColumn(Int32 index)
    {
        // Fast path with no lock: an existing entry is returned as it is.
        if (this.GetColumns().ContainsKey((UInt16)index))
        {
            return this.GetColumns()[(UInt16)index].Value;
        }
        else
        {
            // Template content for a new Column2. The index is written into it through b() right
            // after the record is built.
            Byte[] content = { 0x08, 0x02, 0x10, 0x00, 0x00, 0x00, 0x00, 0x00,
                                   0x04, 0x00, 0x2C, 0x01,
                                   0x00, 0x00, 0x00, 0x00,
                                   0x00, 0x01, 0x0F, 0x00 };
            Column2 col = new Column2(new BiffRecord((short)0x208, 16, content, new Int64(), new Int64(), content.LongLength));
            col.b(new UInt16?((UInt16)index));
            // The key is checked again under the lock. If another caller inserted the same index
            // in the meantime, that instance is returned and the one built here is discarded, so
            // each key keeps one Column2.
            lock (this.GetColumns())
            {
                if (!(this.GetColumns().ContainsKey((UInt16)index)))
                {
                    this.GetColumns().Add((UInt16)index, col);
                }
                else
                {
                    return this.GetColumns()[(UInt16)index].Value;
                }
            }
            return col;
        }
    }

    /// <summary>
    /// Sets the cell value (long data stream)
    /// </summary>
    /// <param name="r">Cell Row</param>
    /// <param name="c">Cell Column</param>
    /// <param name="part">Cell value</param>
    public void AddEvent(int r, int c, CellPart part)
    {
        // Makes sure a Column2 entry exists for r before the cell is stored, which keeps the two
        // maps keyed together.
        BlockMap<UInt16, CellSource> row = null;
        if (this.GetColumns().ContainsKey((ushort)r))
        {
        }
        else
        {
            this.GetOrCreateColumn(r);
        }
        if (this.GetChannels().TryGetValue((ushort)r, out row))
        {
            CellSource outerCell = null;
            // For an existing column key, the new CellSource goes to row.b; for a new key, it goes
            // to Add. In both cases a fresh CellSource wraps part.
            if (row.TryGetValue((ushort)c, out outerCell))
            {
                row.b((ushort)c, new CellSource(part));
            }
            else
            {
                row.Add((ushort)c, new CellSource(part));
            }
        }

        else
        {
            // When no cell map exists for r, one is created, registered and filled with this
            // single cell.
            row = new BlockMap<UInt16, CellSource>();
            GetChannels().Add((UInt16)r, row);
            row.Add((UInt16)c, new CellSource(part));
        }
    }
    public void AddValueEvent(int r, int colIn, int value)
    {
        // Each AddValue* and AddEventWithPayload method builds its record from RecordFactory2.a.dh
        // with the same type, 0x27e, and differs only in how the value is stored.
        BiffRecord record = RecordFactory2.a.dh(0x27e);
        DateCellRecord xlsEntity = new DateCellRecord(record);
        xlsEntity.e4((double)value);
        xlsEntity.c(new ushort?((ushort)r));
        ((CellPart)xlsEntity).a(new ushort?((ushort)colIn));
        this.AddEvent(r, colIn, xlsEntity);
    }
    public void AddValueEventWithExtra(int firstRow, int xlsColIn, int xf, int value)
    {
        BiffRecord record = RecordFactory2.a.dh(0x27e);
        DateCellRecord xlsEntity = new DateCellRecord(record);
        xlsEntity.e4((double)value);
        xlsEntity.c(new ushort?((UInt16)firstRow));
        ((CellPart)xlsEntity).a(new ushort?((UInt16)xlsColIn));
        // This is the only difference from AddValueEvent: the xf argument is also written, through
        // b().
        xlsEntity.b(new ushort?((UInt16)xf));
        this.AddEvent(firstRow, xlsColIn, xlsEntity);
    }
    public void AddEventWithPayload(int r, int col, RkNumber value)
    {
        BiffRecord record = RecordFactory2.a.dh(0x27e);
        DateCellRecord xlsEntity = new DateCellRecord(record);
        // Stores the RkNumber as given, with no conversion from int to double.
        xlsEntity.a(value);
        xlsEntity.c(new ushort?((UInt16)r));
        ((CellPart)xlsEntity).a(new ushort?((UInt16)col));

        this.AddEvent(r, col, xlsEntity);
    }

    public void AddTextEvent(int r, int col, string text)
    {
        BiffRecord record = RecordFactory2.a.dh(253);
        StringCellRecord xlsEntity = new StringCellRecord(record);
        // The text goes through the workbook's d().a, and the returned UInt32 is stored instead of
        // the string. If SetDocument was never called, GetDocument() returns null and this line
        // throws.
        xlsEntity.a(new UInt32?(this.GetDocument().GetWorkbook().d().a(text)));
        xlsEntity.c(new ushort?((UInt16)r));
        ((CellPart)xlsEntity).a(new ushort?((UInt16)col));

        this.AddEvent(r, col, xlsEntity);
    }
    public void AddTextEventWithExtra(int firstRow, int xlsColIn, int xf, string text)
    {
        BiffRecord record = RecordFactory2.a.dh(253);
        StringCellRecord xlsEntity = new StringCellRecord(record);
        // Same path as AddTextEvent, plus the xf value written through b() below.
        xlsEntity.a(new UInt32?(this.GetDocument().GetWorkbook().d().a(text)));
        xlsEntity.c(new ushort?((UInt16)firstRow));
        ((CellPart)xlsEntity).a(new ushort?((UInt16)xlsColIn));
        xlsEntity.b(new ushort?((UInt16)xf));
        this.AddEvent(firstRow, xlsColIn, xlsEntity);
    }
    public void AddTextEventWithPayload(int firstRow, int xlsColIn, int xf, NamedNode text)
    {
        BiffRecord record = RecordFactory2.a.dh(253);
        StringCellRecord xlsEntity = new StringCellRecord(record);
        // Uses the NamedNode overload of the workbook's d().a; otherwise this matches
        // AddTextEventWithExtra.
        xlsEntity.a(new UInt32?(this.GetDocument().GetWorkbook().d().a(text)));
        xlsEntity.c(new ushort?((UInt16)firstRow));
        ((CellPart)xlsEntity).a(new ushort?((UInt16)xlsColIn));
        xlsEntity.b(new ushort?((UInt16)xf));
        this.AddEvent(firstRow, xlsColIn, xlsEntity);
    }
    public void AddLyricEvent(int r, int col, string f)
    {
        BiffRecord record = RecordFactory2.a.dh(0x204);
        LyricEvent xlsEntity = new LyricEvent(record);
        // Unlike the text methods, the string is stored on the record directly through a(f),
        // without going through the workbook, so no document is needed.
        xlsEntity.a(f);
        xlsEntity.c(new ushort?((UInt16)r));
        xlsEntity.a(new ushort?((UInt16)col));
        this.AddEvent(r, col, xlsEntity);
    }
    public void AddLyricEventWithExtra(int firstRow, int xlsColIn, int xf, string text)
    {
        BiffRecord record = RecordFactory2.a.dh(0x204);
        LyricEvent xlsEntity = new LyricEvent(record);
        // Same as AddLyricEvent, plus the xf value written through b().
        xlsEntity.a(text);
        xlsEntity.c(new ushort?((UInt16)firstRow));
        xlsEntity.a(new ushort?((UInt16)xlsColIn));
        xlsEntity.b(new ushort?((UInt16)xf));
        this.AddEvent(firstRow, xlsColIn, xlsEntity);
    }
    public void AddNoteEvent(int row, int colIn, int xf)
    {
        BiffRecord record = RecordFactory2.a.dh((int)0x201);
        // The factory record is wrapped in a new BiffRecord built from it before being given to
        // BlankCellRecord.
        BlankCellRecord xlsEntity = new BlankCellRecord(new BiffRecord(record));
        xlsEntity.c(new ushort?((UInt16)row));
        xlsEntity.a(new ushort?((UInt16)colIn));
        xlsEntity.b(new ushort?((UInt16)xf));
        this.AddEvent(row, colIn, xlsEntity);
    }
    public void AddNoteEventSimple(Int32 r, Int32 c)
    {
        // Same as AddNoteEvent except that no xf value is written.
        BiffRecord n = RecordFactory2.a.dh((int)0x201);
        BlankCellRecord entity = new BlankCellRecord(new BiffRecord(n));
        entity.c(new ushort?((UInt16)r));
        entity.a(new ushort?((UInt16)c));
        this.AddEvent(r, c, entity);
    }
    public void AddFlagEvent(int r, Int32 col, bool value)
    {
        BiffRecord record = RecordFactory2.a.dh(0x205);
        BoolCellRecord xlsEntity = new BoolCellRecord(new BiffRecord(record));


        // The flag is written through a(bool?) before the coordinates are set.
        xlsEntity.a(new bool?(value));

        xlsEntity.c(new ushort?((UInt16)r));
        ((CellPart)xlsEntity).a(new ushort?((UInt16)col));
        this.AddEvent(r, col, xlsEntity);
    }
    public void AddSysExEvent(int firstRow, int col, string formula)
    {
        BiffRecord record = RecordFactory2.a.dh((int)0x06);
        FormulaCellRecord xlsEntity = new FormulaCellRecord(new BiffRecord(record));


        // A fresh EntryListRecord2 is attached first, so that the token list assigned below has
        // somewhere to go.
        xlsEntity.c().ParsedTokens = new EntryListRecord2();

        List<Token2> Residual;
        // Parses the formula text against the workbook's c(), so this method also needs
        // SetDocument to have been called.
        Residual = FormulaConverter.ConvertText(formula, GetDocument().GetWorkbook().c());

        xlsEntity.c().ParsedTokens.Entries = Residual;

        xlsEntity.c(new ushort?((UInt16)firstRow));
        xlsEntity.a(new ushort?((UInt16)col));



        this.AddEvent(firstRow, col, xlsEntity);

    }

    public IEnumerator<BiffRecord> GetEnumerator()
    {
        // Each pass starts the cursor at 0, so GetCursorIndex reflects only the most recent
        // enumeration.
        this.SetCursorIndex((ushort)0);
        Int32 columnIndex = 0;
        while (columnIndex < this.GetColumns().Count)
        {
            List<Column2> columns = new List<Column2>();
            List<BiffRecord> cells = new List<BiffRecord>();
            Int32 counter = 0;
            // Takes up to 32 Column2 entries per block. Example: 70 entries give blocks of 32, 32
            // and 6, and each block ends with its own BuildSequence record.
            while (counter < 32 && columnIndex < this.GetColumns().Count)
            {
                KeyValuePair<UInt16, Column2> col = this.GetColumns()[columnIndex];
                columns.Add(col.Value);

                // For an entry with a cell map, e() and d() are first reset to 0 and then, when
                // cells exist, set from the first cell's a() and from the last cell's a() plus
                // one. Example: cells at 3..9 give 3 and 10.
                if (this.GetChannels().ContainsKey(col.Value.i().Value))
                {
                    col.Value.e(new UInt16?(UInt16.MinValue));
                    col.Value.d(new UInt16?(UInt16.MinValue));
                    KeyValuePair<UInt16, CellSource> firstCell;
                    KeyValuePair<UInt16, CellSource> lastCell;
                    BlockMap<UInt16, CellSource> cellBlock;
                    if (this.GetChannels().TryGetValue(col.Value.i().Value, out cellBlock))
                    {

                        if (cellBlock.Count > 0)
                        {
                            firstCell = cellBlock[0];
                            col.Value.e(firstCell.Value.a());

                            lastCell = cellBlock[cellBlock.Count - 1];
                            col.Value.d(new UInt16?((ushort)(lastCell.Value.a().Value + 1)));
                        }
                    }
                }

                // Comparing with a null h() gives false, so a null never updates the cursor;
                // otherwise the cursor keeps the maximum. Example: h values of 0, 2 and 1 leave 2.
                if (this.GetCursorIndex() < col.Value.h() && col.Value.h() != null)
                {
                    this.SetCursorIndex(col.Value.h().Value);
                }

                // The Column2 record is yielded before its cells, so all of a block's Column2
                // records come out before any of its cell records.
                yield return col.Value;

                counter++;
                columnIndex++;
            }

            Column2 currentColumn;
            CellSource currentCell;

            Int32 columnIndex2 = 0;
            while (columnIndex2 < columns.Count)
            {

                currentColumn = columns[columnIndex2];
                if (!this.GetChannels().ContainsKey(currentColumn.i().Value))
                {
                    columnIndex2++;
                    continue;
                }

                BlockMap<UInt16, CellSource> cellsBlock;
                if (this.GetChannels().TryGetValue(currentColumn.i().Value, out cellsBlock))
                {
                    foreach (KeyValuePair<UInt16, CellSource> cellPair in cellsBlock)
                    {
                        // Each cell record is collected for BuildSequence as well as yielded, in
                        // cell-map order within each Column2 entry.
                        cells.Add(cellPair.Value.d());
                        currentCell = cellPair.Value;
                        yield return currentCell.d();
                    }

                }
                columnIndex2++;
            }
            // Built only after all of the block's records have been yielded, so it reads whatever
            // StartPosition and EndPosition those records report at that moment.
            yield return this.BuildSequence(columns, cells);
        }
    }
    public BiffRecord BuildSequence(List<Column2> columns, List<BiffRecord> cells)
    {
        // The returned record is a SequenceBuilder built from the factory record of type 0x00d7.
        BiffRecord record3 = RecordFactory2.a.dh((int)0x00d7);
        SequenceBuilder dbcellRecord = new SequenceBuilder(record3);

        Int64 lastDataBlockOffset = 0;

        if (cells.Count > 0)
        {
            // The span runs from the start of the block's first Column2 record to the end of its
            // last cell record. Example: 1000 and 1500 give 500.
            dbcellRecord.a(new UInt32?((UInt32)(cells[cells.Count - 1].EndPosition() - columns[0].StartPosition())));
            // The first offset is measured from 20 bytes past the first Column2 record's start.
            lastDataBlockOffset = columns[0].StartPosition() + 20;
            dbcellRecord.a().Clear();
        }
        else
        {
            // When the block has no cell records, the list gets one zero entry per Column2 record
            // and the method returns at once.
            dbcellRecord.a().Clear();
            for (Int32 i = 0; i < columns.Count; i++)
            {
                dbcellRecord.a().Add(new BitField(0));
            }
            return dbcellRecord;
        }

        for (Int32 i = 0; i < columns.Count; i++)
        {
            Column2 column = columns[i];
            BlockMap<UInt16, CellSource> cellBlock;
            if (this.GetChannels().TryGetValue(column.i().Value, out cellBlock))
            {
                if (cellBlock.Count <= 0)
                {
                    continue;
                }

                KeyValuePair<UInt16, CellSource> cellPair = cellBlock[0];
                BiffRecord firstCellOffset = cellPair.Value.d();
                // Each entry is the distance from the previous reference point to this entry's
                // first cell record, and the reference point then moves to that cell. Example: a
                // start of 1000 gives a reference of 1020, cells at 1100 and 1150 give 80 and 50.
                // The UInt16 cast wraps differences outside 0..65535.
                UInt16 offsetValue = (UInt16)(firstCellOffset.StartPosition() - lastDataBlockOffset);
                dbcellRecord.a().Add(new BitField(offsetValue));
                lastDataBlockOffset = firstCellOffset.StartPosition();
            }
        }

        return dbcellRecord;
    }

    public UInt16 GetCursorIndex()
    {
        // Meaningful only after a GetEnumerator pass has run. Before the first pass it is 0.
        return this.cursorIndex;
    }
    private void SetCursorIndex(UInt16 value)
    {
        this.cursorIndex = value;
    }

    /// <summary>
    /// Returns an enumerator that iterates through the elements of the System.Collections.Generic.IEnumerable&lt;T&gt; collection.
    /// </summary>
    /// <returns>An enumerator that can be used to iterate through the collection.</returns>
    IEnumerator IEnumerable.GetEnumerator()
    {
        // Starts a new generic pass, so it also resets the cursor and rebuilds the per-block
        // records.
        foreach (BiffRecord currentBiffStreamEntity in this)
        {
            yield return currentBiffStreamEntity;
        }

    }

    public IEnumerable<Column2> EnumerateColumns()
    {
        // Yields the live Column2 instances in the map's enumeration order; changing the map
        // during the walk depends on how BlockMap enumerates.
        foreach (KeyValuePair<UInt16, Column2> current_column in this.GetColumns())
        {
            yield return current_column.Value;
        }
    }

    /// <summary>The rows, as the workbook reader spells it.</summary>
    public IEnumerable<Column2> GetRows()
    {
        // Returns exactly the same sequence as EnumerateColumns.
        return this.EnumerateColumns();
    }
}
