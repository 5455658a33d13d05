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
		this.rows.GetOrCreateCell(table.Depth(), sheetIndex, true, this.worksheet.hl().GetFormat()).WriteRecordObject(table.Top(), table, sheetIndex);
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
		return this.rows.LoadFromStream(index, reader, remap, this.worksheet.hl().ar(), this.worksheet);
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
					this.rows.GetOrCreateCell(this.lastFormula.LeftValue(), sheetIndex, true, this.worksheet.hl().GetFormat())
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
				records.AddItem(cells);
				position += cells.GetRecordsSize();
			}
			WordArrayRecord dbCell = (WordArrayRecord)RecordFactory2.Create(RecordKind2.b7);
			dbCell.SetTag(position - blockStart);
			dbCell.SetWords(steps);
			records.AddItem(dbCell);
			positions.Add(position);
			position += 4 + dbCell.GetSize(SerializationContext.Default2);
		}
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
		for (int row = this.worksheet.he(); row >= 1; row--)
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
		int last = this.worksheet.he();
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
