using System;
using System.Collections.Generic;
using Valrozo.Documents.Spreadsheets;

// The field layouts (MS-XLS) of the records that the workbook globals, the sheet streams and the
// cell table read and change: the BOF, the sheet list, rows, cells, the row-block index and the
// sheet references. The class names are the ones RecordFactory names for the record types.

/// <summary>
/// The row, column and XF index that every cell record starts with (MS-XLS Cell).
/// </summary>
internal abstract class CellRecordBase : BiffRecordSpecification
{
	[FieldId(2UL)]
	public BitField Row;
	[FieldId(3UL)]
	public BitField Column;
	[FieldId(4UL)]
	public BitField XfIndex;

	protected CellRecordBase()
	{
	}

	protected void ReadCell(RecordReader reader)
	{
		this.RecordType = new BitField(reader);
		this.RecordSize = new BitField(reader);
		this.Row = new BitField(reader);
		this.Column = new BitField(reader);
		this.XfIndex = new BitField(reader);
	}

	protected void RenderCell(RecordStreamWriter writer)
	{
		writer.Write(this.RecordType);
		writer.Write(this.RecordSize);
		writer.Write(this.Row);
		writer.Write(this.Column);
		writer.Write(this.XfIndex);
	}

	protected List<FieldDescriptor> CellDescriptors()
	{
		List<FieldDescriptor> items = new List<FieldDescriptor>();
		items.Add(new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), v => this.RecordType = (BitField)v, () => this.RecordType));
		items.Add(new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), v => this.RecordSize = (BitField)v, () => this.RecordSize));
		items.Add(new FieldDescriptor("rw", "rw", 2, typeof(BitField), v => this.Row = (BitField)v, () => this.Row));
		items.Add(new FieldDescriptor("col", "col", 3, typeof(BitField), v => this.Column = (BitField)v, () => this.Column));
		items.Add(new FieldDescriptor("ixfe", "ixfe", 4, typeof(BitField), v => this.XfIndex = (BitField)v, () => this.XfIndex));
		return items;
	}
}

/// <summary>BOF (0x0809): the version, the kind of substream and the build that wrote it.</summary>
internal class BofRecord : BiffRecordSpecification
{
	[FieldId(2UL)]
	public BitField Version;
	[FieldId(3UL)]
	public BitField DocType;
	[FieldId(4UL)]
	public BitField Build;
	[FieldId(5UL)]
	public BitField Year;
	[FieldId(6UL)]
	public UInt32Field HistoryFlags;
	[FieldId(7UL)]
	public UInt32Field LowestVersion;

	public BofRecord()
	{
	}

	public BofRecord(RecordReader reader) : base(reader)
	{
	}

	public override void ReadBody(RecordReader reader)
	{
		this.RecordType = new BitField(reader);
		this.RecordSize = new BitField(reader);
		this.Version = new BitField(reader);
		this.DocType = new BitField(reader);
		this.Build = new BitField(reader);
		this.Year = new BitField(reader);
		this.HistoryFlags = new UInt32Field(reader);
		this.LowestVersion = new UInt32Field(reader);
	}

	public override void Render(RecordStreamWriter writer)
	{
		writer.Write(this.RecordType);
		writer.Write(this.RecordSize);
		writer.Write(this.Version);
		writer.Write(this.DocType);
		writer.Write(this.Build);
		writer.Write(this.Year);
		writer.Write(this.HistoryFlags);
		writer.Write(this.LowestVersion);
	}

	public override void InitializeDefaults()
	{
		this.SetAnnotations(new FieldDescriptor[]
		{
			new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), v => this.RecordType = (BitField)v, () => this.RecordType),
			new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), v => this.RecordSize = (BitField)v, () => this.RecordSize),
			new FieldDescriptor("Version", "vers", 2, typeof(BitField), v => this.Version = (BitField)v, () => this.Version),
			new FieldDescriptor("DocumentType", "dt", 3, typeof(BitField), v => this.DocType = (BitField)v, () => this.DocType),
			new FieldDescriptor("Build", "rupBuild", 4, typeof(BitField), v => this.Build = (BitField)v, () => this.Build),
			new FieldDescriptor("Year", "rupYear", 5, typeof(BitField), v => this.Year = (BitField)v, () => this.Year),
			new FieldDescriptor("bfh", "bfh", 6, typeof(UInt32Field), v => this.HistoryFlags = (UInt32Field)v, () => this.HistoryFlags),
			new FieldDescriptor("sfo", "sfo", 7, typeof(UInt32Field), v => this.LowestVersion = (UInt32Field)v, () => this.LowestVersion)
		});
	}
}

/// <summary>
/// BOUNDSHEET8 (0x0085): where a sheet's BOF starts in the stream, its visibility (low two bits
/// of the state byte), its kind and its name.
/// </summary>
internal class BoundSheet8Record : BiffRecordSpecification
{
	[FieldId(2UL)]
	public UInt32Field Position;
	[FieldId(3UL)]
	public BitFlag State;
	[FieldId(4UL)]
	public BitFlag SheetType;
	[FieldId(5UL)]
	public LengthPrefixedString Name;

	public BoundSheet8Record()
	{
	}

	public BoundSheet8Record(RecordReader reader) : base(reader)
	{
	}

	public override void ReadBody(RecordReader reader)
	{
		this.RecordType = new BitField(reader);
		this.RecordSize = new BitField(reader);
		this.Position = new UInt32Field(reader);
		this.State = new BitFlag(reader);
		this.SheetType = new BitFlag(reader);
		this.Name = new LengthPrefixedString(reader);
	}

	public override void Render(RecordStreamWriter writer)
	{
		writer.Write(this.RecordType);
		writer.Write(this.RecordSize);
		writer.Write(this.Position);
		writer.Write(this.State);
		writer.Write(this.SheetType);
		this.Name.Render(writer);
	}

	public override void InitializeDefaults()
	{
		this.SetAnnotations(new FieldDescriptor[]
		{
			new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), v => this.RecordType = (BitField)v, () => this.RecordType),
			new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), v => this.RecordSize = (BitField)v, () => this.RecordSize),
			new FieldDescriptor("lbPlyPos", "lbPlyPos", 2, typeof(UInt32Field), v => this.Position = (UInt32Field)v, () => this.Position),
			new FieldDescriptor("hsState", "hsState", 3, typeof(BitFlag), v => this.State = (BitFlag)v, () => this.State),
			new FieldDescriptor("dt", "dt", 4, typeof(BitFlag), v => this.SheetType = (BitFlag)v, () => this.SheetType),
			new FieldDescriptor("stName", "stName", 5, typeof(LengthPrefixedString), v => this.Name = (LengthPrefixedString)v, () => this.Name)
		});
	}
}

/// <summary>
/// ROW (0x0208): the row index, the first and one-past-last used columns, the height in twips and
/// two flag words (outline level, collapsed, hidden, custom height, custom format; XF index,
/// thick top and bottom border, phonetic).
/// </summary>
internal class RowRecord : BiffRecordSpecification
{
	[FieldId(2UL)]
	public BitField Row;
	[FieldId(3UL)]
	public BitField FirstColumn;
	[FieldId(4UL)]
	public BitField LastColumn;
	[FieldId(5UL)]
	public BitField Height;
	[FieldId(6UL)]
	public BitField Reserved;
	[FieldId(7UL)]
	public BitField Unused;
	[FieldId(8UL)]
	public BitField Flags;
	[FieldId(9UL)]
	public BitField StyleFlags;

	public RowRecord()
	{
	}

	public RowRecord(RecordReader reader) : base(reader)
	{
	}

	public override void ReadBody(RecordReader reader)
	{
		this.RecordType = new BitField(reader);
		this.RecordSize = new BitField(reader);
		this.Row = new BitField(reader);
		this.FirstColumn = new BitField(reader);
		this.LastColumn = new BitField(reader);
		this.Height = new BitField(reader);
		this.Reserved = new BitField(reader);
		this.Unused = new BitField(reader);
		this.Flags = new BitField(reader);
		this.StyleFlags = new BitField(reader);
	}

	public override void Render(RecordStreamWriter writer)
	{
		writer.Write(this.RecordType);
		writer.Write(this.RecordSize);
		writer.Write(this.Row);
		writer.Write(this.FirstColumn);
		writer.Write(this.LastColumn);
		writer.Write(this.Height);
		writer.Write(this.Reserved);
		writer.Write(this.Unused);
		writer.Write(this.Flags);
		writer.Write(this.StyleFlags);
	}

	public override void InitializeDefaults()
	{
		this.SetAnnotations(new FieldDescriptor[]
		{
			new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), v => this.RecordType = (BitField)v, () => this.RecordType),
			new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), v => this.RecordSize = (BitField)v, () => this.RecordSize),
			new FieldDescriptor("rw", "rw", 2, typeof(BitField), v => this.Row = (BitField)v, () => this.Row),
			new FieldDescriptor("colMic", "colMic", 3, typeof(BitField), v => this.FirstColumn = (BitField)v, () => this.FirstColumn),
			new FieldDescriptor("colMac", "colMac", 4, typeof(BitField), v => this.LastColumn = (BitField)v, () => this.LastColumn),
			new FieldDescriptor("miyRw", "miyRw", 5, typeof(BitField), v => this.Height = (BitField)v, () => this.Height),
			new FieldDescriptor("reserved1", "reserved1", 6, typeof(BitField), v => this.Reserved = (BitField)v, () => this.Reserved),
			new FieldDescriptor("unused1", "unused1", 7, typeof(BitField), v => this.Unused = (BitField)v, () => this.Unused),
			new FieldDescriptor("flags", "flags", 8, typeof(BitField), v => this.Flags = (BitField)v, () => this.Flags),
			new FieldDescriptor("ixfe", "ixfe", 9, typeof(BitField), v => this.StyleFlags = (BitField)v, () => this.StyleFlags)
		});
	}
}

/// <summary>BLANK (0x0201): a cell with a format and no value.</summary>
internal class BlankRecord : CellRecordBase
{
	public BlankRecord()
	{
	}

	public override void ReadBody(RecordReader reader)
	{
		this.ReadCell(reader);
	}

	public override void Render(RecordStreamWriter writer)
	{
		this.RenderCell(writer);
	}

	public override void InitializeDefaults()
	{
		this.SetAnnotations(this.CellDescriptors().ToArray());
	}
}

/// <summary>NUMBER (0x0203): a cell holding a 64-bit floating-point number.</summary>
internal class NumberRecord : CellRecordBase
{
	[FieldId(5UL)]
	public DoubleValue Number;

	public NumberRecord()
	{
	}

	public override void ReadBody(RecordReader reader)
	{
		this.ReadCell(reader);
		this.Number = new DoubleValue(reader);
	}

	public override void Render(RecordStreamWriter writer)
	{
		this.RenderCell(writer);
		this.Number.Render(writer);
	}

	public override void InitializeDefaults()
	{
		List<FieldDescriptor> items = this.CellDescriptors();
		items.Add(new FieldDescriptor("num", "num", 5, typeof(DoubleValue), v => this.Number = (DoubleValue)v, () => this.Number));
		this.SetAnnotations(items.ToArray());
	}
}

/// <summary>LABEL (0x0204): a cell holding its own string (XLUnicodeString).</summary>
internal class LabelRecord : CellRecordBase
{
	[FieldId(5UL)]
	public VariableString Text;

	public LabelRecord()
	{
	}

	public override void ReadBody(RecordReader reader)
	{
		this.ReadCell(reader);
		ushort? length = reader.PeekUInt16();
		this.Text = new VariableString(reader, length.GetValueOrDefault());
	}

	public override void Render(RecordStreamWriter writer)
	{
		this.RenderCell(writer);
		this.Text.Render(writer);
	}

	public override void InitializeDefaults()
	{
		List<FieldDescriptor> items = this.CellDescriptors();
		items.Add(new FieldDescriptor("st", "st", 5, typeof(VariableString), v => this.Text = (VariableString)v, () => this.Text));
		this.SetAnnotations(items.ToArray());
	}
}

/// <summary>BOOLERR (0x0205): a cell holding a Boolean (fError 0) or an error code (fError 1).</summary>
internal class BoolErrRecord : CellRecordBase
{
	[FieldId(5UL)]
	public BitFlag Value;
	[FieldId(6UL)]
	public BitFlag IsError;

	public BoolErrRecord()
	{
	}

	public override void ReadBody(RecordReader reader)
	{
		this.ReadCell(reader);
		this.Value = new BitFlag(reader);
		this.IsError = new BitFlag(reader);
	}

	public override void Render(RecordStreamWriter writer)
	{
		this.RenderCell(writer);
		writer.Write(this.Value);
		writer.Write(this.IsError);
	}

	public override void InitializeDefaults()
	{
		List<FieldDescriptor> items = this.CellDescriptors();
		items.Add(new FieldDescriptor("bBoolErr", "bBoolErr", 5, typeof(BitFlag), v => this.Value = (BitFlag)v, () => this.Value));
		items.Add(new FieldDescriptor("fError", "fError", 6, typeof(BitFlag), v => this.IsError = (BitFlag)v, () => this.IsError));
		this.SetAnnotations(items.ToArray());
	}
}

/// <summary>RK (0x027E): a cell holding a number in the 32-bit RK form.</summary>
internal class RkRecord : CellRecordBase
{
	[FieldId(5UL)]
	public RkNumber Number;

	public RkRecord()
	{
	}

	public override void ReadBody(RecordReader reader)
	{
		this.ReadCell(reader);
		this.Number = new RkNumber(reader);
	}

	public override void Render(RecordStreamWriter writer)
	{
		this.RenderCell(writer);
		this.Number.Render(writer);
	}

	public override void InitializeDefaults()
	{
		List<FieldDescriptor> items = this.CellDescriptors();
		items.Add(new FieldDescriptor("RK", "RK", 5, typeof(RkNumber), v => this.Number = (RkNumber)v, () => this.Number));
		this.SetAnnotations(items.ToArray());
	}
}

/// <summary>LABELSST (0x00FD): a cell holding the index of a string in the shared string table.</summary>
internal class LabelSstRecord : CellRecordBase
{
	[FieldId(5UL)]
	public UInt32Field StringIndex;

	public LabelSstRecord()
	{
	}

	public override void ReadBody(RecordReader reader)
	{
		this.ReadCell(reader);
		this.StringIndex = new UInt32Field(reader);
	}

	public override void Render(RecordStreamWriter writer)
	{
		this.RenderCell(writer);
		writer.Write(this.StringIndex);
	}

	public override void InitializeDefaults()
	{
		List<FieldDescriptor> items = this.CellDescriptors();
		items.Add(new FieldDescriptor("isst", "isst", 5, typeof(UInt32Field), v => this.StringIndex = (UInt32Field)v, () => this.StringIndex));
		this.SetAnnotations(items.ToArray());
	}
}

/// <summary>
/// FORMULA (0x0006): a cell holding a formula: its cached value (8 bytes), flags, the chain word
/// and the parsed formula (its byte count, its tokens and the extra data that follows them).
/// </summary>
internal class FormulaRecord : CellRecordBase
{
	[FieldId(5UL)]
	public ByteArrayValue Value;
	[FieldId(6UL)]
	public BitField Flags;
	[FieldId(7UL)]
	public UInt32Field Chain;
	[FieldId(8UL)]
	public BitField FormulaLength;
	[FieldId(9UL)]
	public EntryListRecord2 ParsedTokens;
	[FieldId(10UL)]
	public ByteArrayValue ExtraData;

	/// <summary>The STRING, SHRFMLA, ARRAY or TABLE records read with the formula; they are written after it.</summary>
	public List<BiffRecord> Following;

	public FormulaRecord()
	{
	}

	public override void WriteTo(RecordWriter writer)
	{
		base.WriteTo(writer);
		if (this.Following != null)
		{
			foreach (BiffRecord record in this.Following)
			{
				record.GetSpecification().WriteTo(writer);
			}
		}
	}

	public override void ReadBody(RecordReader reader)
	{
		this.ReadCell(reader);
		this.Value = new ByteArrayValue(reader, 8UL);
		this.Flags = new BitField(reader);
		this.Chain = new UInt32Field(reader);
		this.FormulaLength = new BitField(reader);
		ushort length = this.FormulaLength.Value().GetValueOrDefault();
		this.ParsedTokens = length > 0 ? new EntryListRecord2(reader, length) : new EntryListRecord2();
		// What is left of the body after the tokens (array and name data of some tokens).
		long rest = (long)this.RecordSize.Value().GetValueOrDefault() + 4L - (long)(reader.i() - this.GetOffset());
		this.ExtraData = new ByteArrayValue(reader, (ulong)Math.Max(0L, rest));
	}

	/// <summary>
	/// The byte count is written from what the tokens take, so tokens set in code need no count.
	/// </summary>
	public override void Render(RecordStreamWriter writer)
	{
		this.RenderCell(writer);
		writer.WriteRecord(this.Value);
		writer.Write(this.Flags);
		writer.Write(this.Chain);
		StreamRange mark = writer.CurrentMark();
		writer.Write(this.FormulaLength);
		long start = writer.GetOffset();
		if (this.ParsedTokens != null)
		{
			this.ParsedTokens.Render(writer);
		}
		long length = writer.GetOffset() - start;
		using (new StreamPositionRestorer(writer))
		{
			this.FormulaLength.Value(new ushort?((ushort)length));
			writer.WriteMark(mark);
			writer.Write(this.FormulaLength);
		}
		if (this.ExtraData != null)
		{
			writer.WriteRecord(this.ExtraData);
		}
	}

	public override void InitializeDefaults()
	{
		List<FieldDescriptor> items = this.CellDescriptors();
		items.Add(new FieldDescriptor("val", "val", 5, typeof(ByteArrayValue), v => this.Value = (ByteArrayValue)v, () => this.Value));
		items.Add(new FieldDescriptor("grbit", "grbit", 6, typeof(BitField), v => this.Flags = (BitField)v, () => this.Flags));
		items.Add(new FieldDescriptor("chn", "chn", 7, typeof(UInt32Field), v => this.Chain = (UInt32Field)v, () => this.Chain));
		items.Add(new FieldDescriptor("cce", "cce", 8, typeof(BitField), v => this.FormulaLength = (BitField)v, () => this.FormulaLength));
		items.Add(new FieldDescriptor("rgce", "rgce", 9, typeof(EntryListRecord2), v => this.ParsedTokens = (EntryListRecord2)v, () => this.ParsedTokens));
		items.Add(new FieldDescriptor("rgcb", "rgcb", 10, typeof(ByteArrayValue), v => this.ExtraData = (ByteArrayValue)v, () => this.ExtraData));
		this.SetAnnotations(items.ToArray());
	}
}

/// <summary>
/// MULRK (0x00BD): numbers of consecutive cells in one row: the row, the first column, one
/// (XF index, RK) pair per cell and the last column.
/// </summary>
internal class MulRkRecord : BiffRecordSpecification
{
	[FieldId(2UL)]
	public BitField Row;
	[FieldId(3UL)]
	public BitField FirstColumn;
	[FieldId(4UL)]
	public List<KeyValuePair<BitField, RkNumber>> Cells;
	[FieldId(5UL)]
	public BitField LastColumn;

	public MulRkRecord()
	{
	}

	public override void ReadBody(RecordReader reader)
	{
		this.RecordType = new BitField(reader);
		this.RecordSize = new BitField(reader);
		this.Row = new BitField(reader);
		this.FirstColumn = new BitField(reader);
		int count = (this.RecordSize.Value().GetValueOrDefault() - 6) / 6;
		this.Cells = new List<KeyValuePair<BitField, RkNumber>>();
		for (int i = 0; i < count; i++)
		{
			BitField xf = new BitField(reader);
			this.Cells.Add(new KeyValuePair<BitField, RkNumber>(xf, new RkNumber(reader)));
		}
		this.LastColumn = new BitField(reader);
	}

	public override void Render(RecordStreamWriter writer)
	{
		writer.Write(this.RecordType);
		writer.Write(this.RecordSize);
		writer.Write(this.Row);
		writer.Write(this.FirstColumn);
		foreach (KeyValuePair<BitField, RkNumber> cell in this.Cells)
		{
			writer.Write(cell.Key);
			cell.Value.Render(writer);
		}
		writer.Write(this.LastColumn);
	}
}

/// <summary>
/// The 32-bit RK number of RK and MULRK: bit 0 divides by 100, bit 1 marks a 30-bit integer, the
/// rest are the integer or the high 30 bits of a double.
/// </summary>
internal class RkNumber : SizedRecord
{
	public UInt32Field Raw;

	public RkNumber(RecordReader reader) : base(reader)
	{
	}

	public RkNumber(double value)
	{
		this.Raw = new UInt32Field(Encode(value));
	}

	public override void ReadBody(RecordReader reader)
	{
		this.Raw = new UInt32Field(reader);
	}

	public override void Render(RecordStreamWriter writer)
	{
		writer.Write(this.Raw);
	}

	public double GetNumber()
	{
		uint raw = this.Raw.Value().GetValueOrDefault();
		double number;
		if ((raw & 2U) != 0U)
		{
			number = (double)((int)raw >> 2);
		}
		else
		{
			number = BitConverter.Int64BitsToDouble((long)(raw & 0xFFFFFFFCU) << 32);
		}
		return (raw & 1U) != 0U ? number / 100.0 : number;
	}

	/// <summary>
	/// A whole number that fits in 30 bits is stored as an integer; any other value keeps the high
	/// 30 bits of its double, so it is exact only when its low 34 bits are zero.
	/// </summary>
	private static uint Encode(double value)
	{
		if (value == Math.Floor(value) && value >= -536870912.0 && value <= 536870911.0)
		{
			return ((uint)(int)value << 2) | 2U;
		}
		return (uint)((ulong)BitConverter.DoubleToInt64Bits(value) >> 32) & 0xFFFFFFFCU;
	}
}

/// <summary>
/// DBCELL (0x00D7): the distance back from the block's first cell to its first ROW record, then
/// for each row the distance to its first cell from the previous one.
/// </summary>
internal class DbCellRecord : BiffRecordSpecification
{
	[FieldId(2UL)]
	public UInt32Field RowOffset;
	[FieldId(3UL)]
	public List<BitField> CellOffsets;

	public DbCellRecord()
	{
	}

	public override void ReadBody(RecordReader reader)
	{
		this.RecordType = new BitField(reader);
		this.RecordSize = new BitField(reader);
		this.RowOffset = new UInt32Field(reader);
		this.CellOffsets = new List<BitField>();
		for (int i = 0; i < (this.RecordSize.Value().GetValueOrDefault() - 4) / 2; i++)
		{
			this.CellOffsets.Add(new BitField(reader));
		}
	}

	public override void Render(RecordStreamWriter writer)
	{
		writer.Write(this.RecordType);
		writer.Write(this.RecordSize);
		writer.Write(this.RowOffset);
		foreach (BitField offset in this.CellOffsets)
		{
			writer.Write(offset);
		}
	}
}

/// <summary>
/// INDEX (0x020B): the first row and one past the last row that hold anything, the position of
/// the DEFCOLWIDTH record and the position of each row block's DBCELL.
/// </summary>
internal class RowBlockIndexRecord : BiffRecordSpecification
{
	[FieldId(2UL)]
	public UInt32Field Reserved;
	[FieldId(3UL)]
	public UInt32Field FirstRow;
	[FieldId(4UL)]
	public UInt32Field LastRow;
	[FieldId(5UL)]
	public UInt32Field DefaultWidthPosition;
	[FieldId(6UL)]
	public List<UInt32Field> BlockPositions;

	public RowBlockIndexRecord()
	{
	}

	public override void ReadBody(RecordReader reader)
	{
		this.RecordType = new BitField(reader);
		this.RecordSize = new BitField(reader);
		this.Reserved = new UInt32Field(reader);
		this.FirstRow = new UInt32Field(reader);
		this.LastRow = new UInt32Field(reader);
		this.DefaultWidthPosition = new UInt32Field(reader);
		this.BlockPositions = new List<UInt32Field>();
		for (int i = 0; i < (this.RecordSize.Value().GetValueOrDefault() - 16) / 4; i++)
		{
			this.BlockPositions.Add(new UInt32Field(reader));
		}
	}

	public override void Render(RecordStreamWriter writer)
	{
		writer.Write(this.RecordType);
		writer.Write(this.RecordSize);
		writer.Write(this.Reserved);
		writer.Write(this.FirstRow);
		writer.Write(this.LastRow);
		writer.Write(this.DefaultWidthPosition);
		foreach (UInt32Field position in this.BlockPositions)
		{
			writer.Write(position);
		}
	}
}

/// <summary>
/// EXTERNSHEET (0x0017): the sheet references that 3D formula tokens point at, each a supporting
/// link and a first and last sheet (XtiEntry).
/// </summary>
internal class ExternSheetRecord : BiffRecordSpecification
{
	[FieldId(2UL)]
	public BitField Count;
	[FieldId(3UL)]
	public List<XtiEntry> Entries;

	public ExternSheetRecord()
	{
	}

	public override void ReadBody(RecordReader reader)
	{
		this.RecordType = new BitField(reader);
		this.RecordSize = new BitField(reader);
		this.Count = new BitField(reader);
		this.Entries = new List<XtiEntry>();
		for (int i = 0; i < this.Count.Value().GetValueOrDefault(); i++)
		{
			this.Entries.Add(new XtiEntry(reader));
		}
	}

	public override void Render(RecordStreamWriter writer)
	{
		this.Count.Value(new ushort?((ushort)this.Entries.Count));
		writer.Write(this.RecordType);
		writer.Write(this.RecordSize);
		writer.Write(this.Count);
		foreach (XtiEntry entry in this.Entries)
		{
			entry.Render(writer);
		}
	}
}

/// <summary>One EXTERNSHEET entry (XTI): the SUPBOOK index, the first and last sheet.</summary>
internal class XtiEntry : SizedRecord
{
	public ShortValue SupBookIndex;
	public ShortValue FirstSheet;
	public ShortValue LastSheet;

	public XtiEntry(short book, short first, short last)
	{
		this.SupBookIndex = new ShortValue(new short?(book));
		this.FirstSheet = new ShortValue(new short?(first));
		this.LastSheet = new ShortValue(new short?(last));
	}

	public XtiEntry(RecordReader reader) : base(reader)
	{
	}

	public override void ReadBody(RecordReader reader)
	{
		this.SupBookIndex = new ShortValue(reader);
		this.FirstSheet = new ShortValue(reader);
		this.LastSheet = new ShortValue(reader);
	}

	public override void Render(RecordStreamWriter writer)
	{
		this.SupBookIndex.Render(writer);
		this.FirstSheet.Render(writer);
		this.LastSheet.Render(writer);
	}
}

/// <summary>RECALCID (0x01C1): the build of the calculation engine that last calculated the book.</summary>
internal class RecalcIdRecord : BiffRecordSpecification
{
	[FieldId(2UL)]
	public BitField FutureType;
	[FieldId(3UL)]
	public BitField Reserved;
	[FieldId(4UL)]
	public UInt32Field Build;

	public RecalcIdRecord()
	{
	}

	public override void ReadBody(RecordReader reader)
	{
		this.RecordType = new BitField(reader);
		this.RecordSize = new BitField(reader);
		this.FutureType = new BitField(reader);
		this.Reserved = new BitField(reader);
		this.Build = new UInt32Field(reader);
	}

	public override void Render(RecordStreamWriter writer)
	{
		writer.Write(this.RecordType);
		writer.Write(this.RecordSize);
		writer.Write(this.FutureType);
		writer.Write(this.Reserved);
		writer.Write(this.Build);
	}
}
