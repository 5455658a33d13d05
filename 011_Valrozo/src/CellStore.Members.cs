using System.Collections;

/// <summary>
/// Members of <see cref="CellStore"/> that the cell ranges call: storing a cell record where its address says, finding
/// the formula cells of a row, the array formulas, and the used rows and columns of a part of the sheet.
/// </summary>
internal partial class CellStore
{
	/// <summary>The FORMULA record read last, which a STRING record that follows it belongs to.</summary>
	private CellAddress lastFormula;

	/// <summary>Stores a cell record at the row and column it carries.</summary>
	internal void a(RecordBase2 record, bool keepRange)
	{
		CellAddress cell = (CellAddress)record;
		this.SetCell(cell.LeftValue() + 1, cell.RightValue() + 1, cell);
	}

	/// <summary>The first column from <paramref name="column"/> on whose cell record is of <paramref name="kind"/>, or past <paramref name="lastColumn"/>.</summary>
	internal int a(RecordKind2 kind, int row, int column, int lastColumn)
	{
		for (; column <= lastColumn; column++)
		{
			CellAddress cell = this.GetCell(row, column);
			if (cell != null && cell.ek() == kind)
			{
				return column;
			}
		}
		return column;
	}

	/// <summary>Keeps an array formula (ARRAY) or data table (TABLE) record with the row of its first cell.</summary>
	internal void a(StoredRecord table)
	{
		int sheetIndex = this.worksheet.GetCurrentIndex();
		this.rows.GetOrCreateCell(table.Depth(), sheetIndex, true, this.worksheet.GetWorkbook().GetFormat()).WriteRecordObject(table.Top(), table, sheetIndex);
	}

	/// <summary>Text typed into a cell, stored as it is.</summary>
	internal void a(long key, string text)
	{
		this.worksheet.SetCellText(CellStore.RowOf(key), CellStore.ColumnOf(key), text, false);
	}

	/// <summary>
	/// Reads the cell blocks of the sheet through the INDEX record's DBCELL offsets; false when the stream does not
	/// hold them where the INDEX says (the records are then read one by one).
	/// </summary>
	internal bool a(LayoutInfo index, RecordReader reader, bool remap, Hashtable map)
	{
		return this.rows.LoadFromStream(index, reader, remap, this.worksheet.GetWorkbook().GetSharedStrings(), this.worksheet);
	}

	/// <summary>
	/// Reads one record of the sheet's cell table: a ROW goes to its row block, an ARRAY or TABLE to the row of its
	/// first cell, a STRING after the FORMULA it belongs to, a cell record where its address says.
	/// </summary>
	internal void a(RecordReader reader, bool remap, Hashtable map, IBlockWriter writer)
	{
		RecordBase2 record = reader.ReadEntryWith(writer);
		switch (record.ek())
		{
			case RecordKind2.e0:
				this.worksheet.WriteRows((Header)record, remap);
				return;
			case RecordKind2.a:
				this.a((StoredRecord)record);
				return;
			case RecordKind2.fi:
				if (this.lastFormula != null)
				{
					int sheetIndex = this.worksheet.GetCurrentIndex();
					this.rows.GetOrCreateCell(this.lastFormula.LeftValue(), sheetIndex, true, this.worksheet.GetWorkbook().GetFormat())
						.WriteStringRecord(this.lastFormula.RightValue(), ((CellNote)record).GetText(), sheetIndex);
				}
				return;
		}
		CellAddress cell = record as CellAddress;
		if (cell == null)
		{
			this.worksheet.AddNode(record, remap, map);
			return;
		}
		this.worksheet.AddNode(record, remap, map);
		this.a(record, false);
		this.lastFormula = record.ek() == RecordKind2.Merged ? cell : null;
	}

	internal void b(int row, int column, int style) { this.SetStyle(row, column, style); }

	/// <summary>
	/// Adds the cell table for writing ([MS-XLS] 2.1.7.20.5): blocks of 32 rows, each its ROW records, then the rows'
	/// cell records, then a DBCELL; <paramref name="positions"/> takes the stream position of each DBCELL, counted
	/// from the start of the records already in <paramref name="records"/>.
	/// </summary>
	internal void a(ItemCollection2 records, ArrayList positions)
	{
		this.Flush();
		int first = this.rows.FirstIndex;
		int last = this.rows.LastIndex;
		if (first < 0)
		{
			return;
		}
		int position = 0;
		foreach (IArchiveWriter item in records)
		{
			position += 4 + item.SetContext(SerializationContext.Default2);
		}
		for (int start = first / 32 * 32; start <= last; start += 32)
		{
			ArrayList blockRows = new ArrayList();
			ArrayList indexes = new ArrayList();
			for (int row = start; row < start + 32 && row <= last; row++)
			{
				BinaryTableReader cells = this.rows.Cells.b(row);
				if (cells != null)
				{
					blockRows.Add(cells);
					indexes.Add(row);
				}
			}
			if (blockRows.Count == 0)
			{
				continue;
			}
			int blockStart = position;
			for (int i = 0; i < blockRows.Count; i++)
			{
				Header header = ((BinaryTableReader)blockRows[i]).CreateHeader((int)indexes[i]);
				records.AddItem(header);
				position += 4 + header.GetSize(SerializationContext.Default2);
			}
			ushort[] steps = new ushort[blockRows.Count];
			int previous = blockStart + 20;
			for (int i = 0; i < blockRows.Count; i++)
			{
				BinaryTableReader cells = (BinaryTableReader)blockRows[i];
				steps[i] = (ushort)(position - previous);
				previous = position;
				int size = cells.GetRecordsSize();
				// A row with no cells (a height, a hidden row, a row format) has its ROW record only: an empty block
				// would still count a record header in the layout of the stream (BOUNDSHEET offsets).
				if (size > 0)
				{
					records.AddItem(cells);
				}
				position += size;
			}
			WordArrayRecord dbCell = (WordArrayRecord)RecordFactory2.Create(RecordKind2.b7);
			dbCell.SetTag(position - blockStart);
			dbCell.SetWords(steps);
			records.AddItem(dbCell);
			positions.Add(position);
			position += 4 + dbCell.GetSize(SerializationContext.Default2);
		}
	}

	/// <summary>
	/// A copy of the cell records of <paramref name="source"/>, at their own rows and columns (the row blocks 0-based),
	/// for a copy into <paramref name="target"/> that may overlap it; <paramref name="bounds"/> is the source area, 1-based
	/// as the copy compares the cells it reads with it.
	/// </summary>
	internal CellRow CopyRegion(CellRange target, CellRange source, out System.Drawing.Rectangle bounds)
	{
		bounds = System.Drawing.Rectangle.FromLTRB(source.FirstColumn(), source.FirstRow(), source.GetColumnEnd(), source.GetRowStart());
		CellRow copy = new CellRow(this.worksheet.GetWorkbook().RowCount(), this.worksheet);
		int capacity = this.worksheet.GetWorkbook().Owner().ai();
		for (int row = bounds.Top - 1; row <= bounds.Bottom - 1; row++)
		{
			BinaryTableReader cells = this.rows.Cells.b(row);
			if (cells == null)
			{
				continue;
			}
			BinaryTableReader part = cells.c(bounds.Left - 1, bounds.Right - 1, capacity);
			if (part != null)
			{
				copy.SetCell(row, part);
			}
		}
		return copy;
	}

	/// <summary>Takes the cell records of <paramref name="source"/> out, moved by the offsets, as rows of their own.</summary>
	internal CellRow ArrangeFrame(CellRange2 source, int rowOffset, int columnOffset, ref int lastRow, ref int lastColumn)
	{
		System.Drawing.Rectangle bounds = System.Drawing.Rectangle.FromLTRB(source.FirstColumn() - 1, source.FirstRow() - 1, source.GetColumnEnd() - 1, source.GetRowStart() - 1);
		this.ResetIndex();
		return this.rows.ExtractRegion(bounds, rowOffset, columnOffset, ref lastRow, ref lastColumn);
	}

	/// <summary>
	/// Stores a copy of another cell's record at <paramref name="key"/>: its cell format moved by
	/// <paramref name="formats"/>, its string (<paramref name="text"/>) taken into this workbook's string table.
	/// </summary>
	internal void SaveTo(CellAddress cell, string text, IDictionary formats, long key, Document2 source, IDictionary names, PrintFlags flags)
	{
		CellAddress copy = (CellAddress)((RecordBase2)cell).Clone();
		int format = copy.ShortValue();
		if (formats != null && formats.Contains(format))
		{
			copy.ShortValue((ushort)(int)formats[format]);
		}
		CellRecord2 label = copy as CellRecord2;
		if (label != null && text != null)
		{
			label.a(this.worksheet.GetWorkbook().GetSharedStrings().c(text));
		}
		this.SetCell(key, copy);
	}

	/// <summary>The cell formats moved (old index to new).</summary>
	internal void d(IDictionary map) { this.rows.ApplyDefinitions(map); }

	/// <summary>The shared strings moved (old index to new).</summary>
	internal void ResetProperties(IDictionary map) { this.rows.ApplyMap(map); }

	/// <summary>The defined names were renumbered (old index to new): the formulas follow.</summary>
	internal void AddProperties(Document2 document, IDictionary map) { this.rows.ApplyToContext(document, map); }

	/// <summary>The defined names were sorted into a new order: the formulas follow.</summary>
	internal void ResetIndexes(Document2 document, int[] order) { this.rows.ApplyIndexList(document, order); }

	/// <summary>The sheet references moved (new index at the old one): the formulas follow.</summary>
	internal void InsertIndexes(int[] indexes) { this.rows.ApplyIndices(indexes); }

	/// <summary>The cell formats moved (new index at the old one).</summary>
	internal void RemoveIndexes(int[] indexes) { this.rows.CopyValues(indexes); }

	/// <summary>The shared strings were compacted (new index at each old position).</summary>
	internal void AppendItems(ArrayList offsets) { this.rows.ApplyList(offsets); }

	/// <summary>Cells moved from <paramref name="source"/> to <paramref name="target"/>: the formulas that refer to them follow.</summary>
	internal void DrawOverlay(int first, int count, System.Drawing.Rectangle source, int mode, System.Drawing.Rectangle target)
	{
		this.rows.ApplyRegion(first, count, source, mode, target);
	}

	/// <summary>Removes the record and the range object of a cell.</summary>
	internal void e(int row, int column)
	{
		this.SetCell(row, column, null);
		this.ranges.Remove(CellRange2.ToLinearIndex(column, row));
	}
	internal StoredRecord FindStored(int row, int column) { return this.i(row, column); }

	/// <summary>Last row that holds a cell in the columns from <paramref name="firstColumn"/> to <paramref name="lastColumn"/>.</summary>
	internal int UpperBound(int firstColumn, int lastColumn)
	{
		for (int row = this.worksheet.UsedLastRow(); row >= 1; row--)
		{
			if (this.HasCellIn(row, row, firstColumn, lastColumn))
			{
				return row;
			}
		}
		return 1;
	}

	/// <summary>First row that holds a cell in the columns from <paramref name="firstColumn"/> to <paramref name="lastColumn"/>.</summary>
	internal int UpperLimit(int firstColumn, int lastColumn)
	{
		int last = this.worksheet.UsedLastRow();
		for (int row = 1; row <= last; row++)
		{
			if (this.HasCellIn(row, row, firstColumn, lastColumn))
			{
				return row;
			}
		}
		return 1;
	}

	/// <summary>Last column that holds a cell in the rows from <paramref name="firstRow"/> to <paramref name="lastRow"/>.</summary>
	internal int LowerBound(int firstRow, int lastRow)
	{
		for (int column = this.GetLastColumn(); column >= 1; column--)
		{
			if (this.HasCellIn(firstRow, lastRow, column, column))
			{
				return column;
			}
		}
		return 1;
	}

	/// <summary>First column that holds a cell in the rows from <paramref name="firstRow"/> to <paramref name="lastRow"/>.</summary>
	internal int LowerLimit(int firstRow, int lastRow)
	{
		int last = this.GetLastColumn();
		for (int column = 1; column <= last; column++)
		{
			if (this.HasCellIn(firstRow, lastRow, column, column))
			{
				return column;
			}
		}
		return 1;
	}

	private bool HasCellIn(int firstRow, int lastRow, int firstColumn, int lastColumn)
	{
		for (int row = System.Math.Max(firstRow, 1); row <= lastRow; row++)
		{
			for (int column = System.Math.Max(firstColumn, 1); column <= lastColumn; column++)
			{
				if (this.GetCell(row, column) != null)
				{
					return true;
				}
			}
		}
		return false;
	}
}
