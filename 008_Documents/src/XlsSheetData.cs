using System;
using System.Collections.Generic;
using System.IO;
using Valrozo.Documents.Spreadsheets;

/// <summary>
/// One sheet substream of a BIFF8 workbook: its records in file order, with the rows and cells
/// kept in the cell table (CellTable). Saving writes the records back in order: the cell table
/// goes where the rows stood (after DIMENSIONS in a sheet without rows), INDEX and DIMENSIONS are
/// written from the cell table, and EOF closes the sheet.
/// </summary>
internal partial class PageSetupSource
{
	private readonly BinaryDocument document;
	private readonly List<BiffRecord> records = new List<BiffRecord>();
	private readonly CellTable rows = new CellTable();
	private readonly List<ColumnPart> columns = new List<ColumnPart>();
	private int cellTable = -1;

	public PageSetupSource(BinaryDocument document, IdFilterEnumerator source, BlockIndex blocks)
	{
		this.document = document;
		this.rows.SetDocument(this);
		while (source.MoveNext())
		{
			BiffRecord record = source.Current;
			short type = record.RecordTypeId();
			// The substream of an embedded chart (its BOF to its EOF) is kept as it is.
			if (type == 0x0809 && this.records.Count > 0)
			{
				this.records.Add(record);
				for (int depth = 1; depth > 0 && source.MoveNext(); )
				{
					short inner = source.Current.RecordTypeId();
					depth += inner == 0x0809 ? 1 : inner == 0x000A ? -1 : 0;
					this.records.Add(source.Current);
				}
				continue;
			}
			if (type == 0x0208)
			{
				Column2 row = new Column2(record);
				this.rows.GetColumns().b(row.i().Value, row);
				this.MarkCellTable();
				continue;
			}
			if (type == 0x00BD || type == 0x00BE)
			{
				this.AddCells(record);
				this.MarkCellTable();
				continue;
			}
			CellPart cell = CellPart.Create(record);
			if (cell != null)
			{
				if (cell is FormulaCellRecord)
				{
					((FormulaRecord)cell.GetSpecification()).Following = this.ReadFollowing(source);
				}
				this.rows.AddEvent(cell.GetRow().Value, cell.GetColumn().Value, cell);
				this.MarkCellTable();
				continue;
			}
			// DBCELL is written anew from the cell table; an EOF here closes the substream before.
			if (type == 0x00D7 || type == 0x000A)
			{
				continue;
			}
			if (type == 0x007D)
			{
				record = new ColumnPart(record);
				this.columns.Add((ColumnPart)record);
			}
			this.records.Add(record);
			if (type == 0x0200 && this.cellTable < 0)
			{
				this.cellTable = this.records.Count;
			}
		}
		if (this.cellTable < 0)
		{
			this.cellTable = this.records.Count;
		}
	}

	private void MarkCellTable()
	{
		int at = this.records.FindIndex(r => r.RecordTypeId() == 0x0200);
		this.cellTable = at < 0 ? this.records.Count : Math.Max(at + 1, Math.Min(this.cellTable < 0 ? this.records.Count : this.cellTable, this.records.Count));
	}

	/// <summary>The STRING, SHRFMLA, ARRAY and TABLE records that belong to a formula.</summary>
	private List<BiffRecord> ReadFollowing(IdFilterEnumerator source)
	{
		List<BiffRecord> following = new List<BiffRecord>();
		while (source.MoveNext())
		{
			short type = source.Current.RecordTypeId();
			if (type != 0x0207 && type != 0x04BC && type != 0x0221 && type != 0x0236)
			{
				source.Unread(source.Current);
				break;
			}
			following.Add(source.Current);
		}
		return following;
	}

	/// <summary>MULRK and MULBLANK become one RK or BLANK record per cell.</summary>
	private void AddCells(BiffRecord record)
	{
		byte[] bytes = record.GetSpecification().ToBytes();
		RecordReader reader = new RecordReader(bytes, 0L, bytes.Length);
		reader.ReadBytes(4UL);
		ushort row = reader.ReadUInt16().Value;
		ushort column = reader.ReadUInt16().Value;
		int count = (int)((record.EndPosition() - record.StartPosition() - 10L) / (record.RecordTypeId() == 0x00BD ? 6 : 2));
		for (int i = 0; i < count; i++)
		{
			ushort xf = reader.ReadUInt16().Value;
			CellPart cell;
			if (record.RecordTypeId() == 0x00BD)
			{
				DateCellRecord number = new DateCellRecord(RecordFactory2.a.dh(0x027E));
				number.a(new RkNumber(reader));
				cell = number;
			}
			else
			{
				cell = new BlankCellRecord(RecordFactory2.a.dh(0x0201));
			}
			cell.c(new ushort?(row));
			cell.a(new ushort?((ushort)(column + i)));
			cell.b(new ushort?(xf));
			this.rows.AddEvent(row, column + i, cell);
		}
	}

	/// <summary>The workbook the sheet belongs to.</summary>
	public BinaryDocument GetWorkbook()
	{
		return this.document;
	}

	public List<BiffRecord> GetRecords()
	{
		return this.records;
	}

	/// <summary>The cell table: the rows and their cells.</summary>
	public CellTable GetRows()
	{
		return this.rows;
	}

	/// <summary>The cells with a record, row by row.</summary>
	public IEnumerable<CellSource> GetCells()
	{
		foreach (KeyValuePair<ushort, BlockMap<ushort, CellSource>> row in this.rows.GetChannels())
		{
			foreach (KeyValuePair<ushort, CellSource> cell in row.Value)
			{
				if (cell.Value.GetRecord() != null)
				{
					cell.Value.SetDocument(this.document);
					yield return cell.Value;
				}
			}
		}
	}

	/// <summary>The column records (COLINFO).</summary>
	public List<ColumnPart> GetColInfos()
	{
		return this.columns;
	}

	/// <summary>Adds a column record after the others, or in front of DIMENSIONS.</summary>
	public void a(ColumnPart column)
	{
		int at = this.records.FindLastIndex(r => r.RecordTypeId() == 0x007D) + 1;
		if (at == 0)
		{
			at = this.records.FindIndex(r => r.RecordTypeId() == 0x0200);
		}
		if (at < 0)
		{
			at = this.records.Count;
		}
		this.records.Insert(at, column);
		if (at < this.cellTable)
		{
			this.cellTable++;
		}
		this.columns.Add(column);
	}

	/// <summary>The row, made when missing.</summary>
	public Column2 a(int row)
	{
		return this.rows.GetOrCreateColumn(row);
	}

	/// <summary>Puts the cell in the cell table at its row and column.</summary>
	public void a(CellPart cell)
	{
		this.rows.AddEvent(cell.GetRow().Value, cell.GetColumn().Value, cell);
	}

	/// <summary>The records of a new empty worksheet, without its EOF.</summary>
	public static IEnumerable<BiffRecord> GetDefaultRecords()
	{
		yield return Record(0x0809, 0x00, 0x06, 0x10, 0x00, 0xBB, 0x0D, 0xCC, 0x07, 0, 0, 0, 0, 0x06, 0x03, 0, 0);
		yield return Record(0x0055, 0x08, 0x00);
		yield return Record(0x0200, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
		yield return Record(0x023E, 0xB6, 0x06, 0, 0, 0, 0, 0x40, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
	}

	private static BiffRecord Record(int type, params byte[] body)
	{
		byte[] data = new byte[4 + body.Length];
		data[0] = (byte)type;
		data[1] = (byte)(type >> 8);
		data[2] = (byte)body.Length;
		Array.Copy(body, 0, data, 4, body.Length);
		return new BiffRecord((short)type, body.Length, data, 0L, 0L, data.Length);
	}

	/// <summary>
	/// Writes the sheet: its records, the cell table in blocks of 32 rows closed by DBCELL, INDEX
	/// with the first and last row and the positions of DEFCOLWIDTH and the DBCELL records,
	/// DIMENSIONS from the cells, and EOF.
	/// </summary>
	public void WriteRecords(Filter2 context)
	{
		RecordWriter writer = context.fsk;
		context.AddSheetStart(writer.GetOffset());
		long index = -1L;
		long defaultWidth = 0L;
		List<long> blocks = new List<long>();
		bool dropped = false;
		bool drawn = false;
		int nested = 0;
		for (int i = 0; i <= this.records.Count; i++)
		{
			if (i == this.cellTable)
			{
				foreach (BiffRecord record in this.rows)
				{
					if (record.RecordTypeId() == 0x00D7)
					{
						blocks.Add(writer.GetOffset());
					}
					context.Write(record);
				}
			}
			if (i == this.records.Count)
			{
				break;
			}
			BiffRecord next = this.records[i];
			if (nested > 0 || (next.RecordTypeId() == 0x0809 && i > 0))
			{
				nested += next.RecordTypeId() == 0x0809 ? 1 : next.RecordTypeId() == 0x000A ? -1 : 0;
				context.Write(next);
				continue;
			}
			// With drawings added, the sheet's own (empty) drawing gives way to the one made
			// anew, which goes in front of the window settings.
			if (context.Drawings != null && (next.RecordTypeId() == 0x00EC || (next.RecordTypeId() == 0x003C && dropped)))
			{
				dropped = true;
				continue;
			}
			dropped = false;
			if (next.RecordTypeId() == 0x023E && !drawn && context.Drawings != null && context.Drawings.Draws(this))
			{
				foreach (BiffRecord record in context.Drawings.SheetRecords(this, context))
				{
					context.Write(record);
				}
				drawn = true;
			}
			switch (next.RecordTypeId())
			{
			case 0x020B:
				index = writer.GetOffset();
				break;
			case 0x0055:
				defaultWidth = writer.GetOffset();
				context.Write(next);
				break;
			case 0x0200:
				this.WriteDimensions(writer);
				break;
			default:
				context.Write(next);
				break;
			}
		}
		context.Write(Record(0x000A));
		if (index >= 0L)
		{
			this.WriteIndex(writer, index, defaultWidth, blocks);
		}
	}

	private void WriteDimensions(RecordWriter writer)
	{
		uint firstRow = this.rows.FindFirstUsedColumn();
		uint lastRow = this.rows.FindLastUsedColumnEnd();
		byte[] body = new byte[14];
		BitConverter.GetBytes(firstRow).CopyTo(body, 0);
		BitConverter.GetBytes(Math.Max(lastRow, firstRow)).CopyTo(body, 4);
		BitConverter.GetBytes((ushort)this.rows.FindFirstNoteTick()).CopyTo(body, 8);
		BitConverter.GetBytes((ushort)this.rows.FindLastNoteTickEnd()).CopyTo(body, 10);
		Record(0x0200, body).GetSpecification().WriteTo(writer);
	}

	/// <summary>
	/// INDEX is written in the place it had, after the cell table is written, and the records
	/// after it move down by the size it takes.
	/// </summary>
	private void WriteIndex(RecordWriter writer, long at, long defaultWidth, List<long> blocks)
	{
		int size = 16 + 4 * blocks.Count;
		uint shift = (uint)(4 + size);
		byte[] body = new byte[size];
		uint firstRow = this.rows.GetColumns().Count > 0 ? (uint)this.rows.GetColumns()[0].Key : 0U;
		BitConverter.GetBytes(firstRow).CopyTo(body, 4);
		BitConverter.GetBytes(this.rows.GetColumns().Count > 0 ? (uint)this.rows.GetColumns()[this.rows.GetColumns().Count - 1].Key + 1U : 0U).CopyTo(body, 8);
		BitConverter.GetBytes((uint)defaultWidth + (defaultWidth > at ? shift : 0U)).CopyTo(body, 12);
		for (int i = 0; i < blocks.Count; i++)
		{
			BitConverter.GetBytes((uint)blocks[i] + shift).CopyTo(body, 16 + 4 * i);
		}
		Stream stream = writer.GetStream();
		stream.Seek(at, SeekOrigin.Begin);
		byte[] rest = new byte[stream.Length - at];
		stream.Read(rest, 0, rest.Length);
		stream.Seek(at, SeekOrigin.Begin);
		Record(0x020B, body).GetSpecification().WriteTo(writer);
		writer.Write(rest);
	}
}

/// <summary>
/// One sheet of the workbook as the converters see it: its sheet entry (BoundSheet: name and
/// state) and its substream (Source).
/// </summary>
internal partial class SheetSource
{
	public WorkbookPart Owner { get; set; }

	public PageSetupSource Source { get; set; }

	public SheetData BoundSheet { get; set; }

	public int Index { get; set; }

	public string Name
	{
		get { return this.BoundSheet.a(); }
		set { this.BoundSheet.a(value); }
	}

	public string GetName()
	{
		return this.Name;
	}

	/// <summary>Sets the name (the writer's spelling).</summary>
	public void d(string name)
	{
		this.Name = name;
	}

	public PageSetupSource GetData()
	{
		return this.Source;
	}

	public PageSetupSource l()
	{
		return this.Source;
	}

	public IEnumerable<CellSource> GetCells()
	{
		return this.Source.GetCells();
	}
}
