using System;
using System.Collections.Generic;
using Valrozo.Documents.Spreadsheets;

/// <summary>
/// A cell record of a sheet stream as the cell table keeps it: the record, with its row, column
/// and XF index read and set through the cell fields every cell record starts with.
/// </summary>
internal class CellPart : BiffRecord
{
	public CellPart(BiffRecord record)
		: base(record)
	{
	}

	protected CellRecordBase Cell()
	{
		return (CellRecordBase)this.GetSpecification();
	}

	public ushort? GetRow()
	{
		return this.Cell().Row.Value();
	}

	public ushort? GetColumn()
	{
		return this.Cell().Column.Value();
	}

	public ushort? GetStyleIndex()
	{
		return this.Cell().XfIndex.Value();
	}

	/// <summary>The column (the callers also spell it GetColumn).</summary>
	public ushort? a()
	{
		return this.GetColumn();
	}

	public void a(ushort? column)
	{
		this.Cell().Column.Value(column);
	}

	public void b(ushort? xf)
	{
		this.Cell().XfIndex.Value(xf);
	}

	public void c(ushort? row)
	{
		this.Cell().Row.Value(row);
	}

	/// <summary>The kind of value the record holds.</summary>
	public virtual Unit GetCellType()
	{
		return Unit.Blank;
	}

	/// <summary>
	/// The value: a NamedNode for text, a double, a bool, the formula text, or null for a blank.
	/// Text from the shared string table and formula text need the workbook.
	/// </summary>
	public virtual object GetValue(BinaryDocument document)
	{
		return null;
	}

	/// <summary>Wraps a cell record of the stream in the class for its type; other records give null.</summary>
	public static CellPart Create(BiffRecord record)
	{
		switch (record.RecordTypeId())
		{
		case 0x0201:
			return new BlankCellRecord(record);
		case 0x0203:
			return new NumberCellRecord(record);
		case 0x0204:
			return new LyricEvent(record);
		case 0x0205:
			return new BoolCellRecord(record);
		case 0x027E:
			return new DateCellRecord(record);
		case 0x00FD:
			return new StringCellRecord(record);
		case 0x0006:
			return new FormulaCellRecord(record);
		}
		return null;
	}
}

/// <summary>BLANK: a formatted cell without a value.</summary>
internal class BlankCellRecord : CellPart
{
	public BlankCellRecord(BiffRecord record)
		: base(record)
	{
	}
}

/// <summary>NUMBER: a cell holding a double.</summary>
internal class NumberCellRecord : CellPart
{
	public NumberCellRecord(BiffRecord record)
		: base(record)
	{
	}

	public override Unit GetCellType()
	{
		return Unit.Numeric;
	}

	public override object GetValue(BinaryDocument document)
	{
		return ((NumberRecord)this.GetSpecification()).Number.a().GetValueOrDefault();
	}

	public void a(double? value)
	{
		((NumberRecord)this.GetSpecification()).Number = new DoubleValue(value);
	}
}

/// <summary>RK: a cell holding a number in the RK form.</summary>
internal class DateCellRecord : CellPart
{
	public DateCellRecord(BiffRecord record)
		: base(record)
	{
	}

	public override Unit GetCellType()
	{
		return Unit.Numeric;
	}

	public override object GetValue(BinaryDocument document)
	{
		return ((RkRecord)this.GetSpecification()).Number.GetNumber();
	}

	/// <summary>Stores the number (exactly when it is a 30-bit integer).</summary>
	public void e4(double value)
	{
		this.a(new RkNumber(value));
	}

	public void a(double? value)
	{
		if (value.HasValue)
		{
			this.e4(value.Value);
		}
	}

	/// <summary>True when the RK form holds the number exactly.</summary>
	public static bool a(double value)
	{
		return new RkNumber(value).GetNumber() == value;
	}

	public void a(RkNumber value)
	{
		((RkRecord)this.GetSpecification()).Number = value;
	}
}

/// <summary>LABELSST: a cell holding an index into the shared string table.</summary>
internal class StringCellRecord : CellPart
{
	public StringCellRecord(BiffRecord record)
		: base(record)
	{
	}

	public override Unit GetCellType()
	{
		return Unit.String;
	}

	public override object GetValue(BinaryDocument document)
	{
		return document.Directory.GetString(((LabelSstRecord)this.GetSpecification()).StringIndex.Value().GetValueOrDefault());
	}

	public void a(uint? index)
	{
		((LabelSstRecord)this.GetSpecification()).StringIndex.Value(index);
	}
}

/// <summary>LABEL: a cell holding its own text.</summary>
internal class LyricEvent : CellPart
{
	public LyricEvent(BiffRecord record)
		: base(record)
	{
	}

	public override Unit GetCellType()
	{
		return Unit.String;
	}

	public override object GetValue(BinaryDocument document)
	{
		string text = ((LabelRecord)this.GetSpecification()).Text.Text();
		return new NamedNode(text ?? string.Empty);
	}

	public void a(string text)
	{
		((LabelRecord)this.GetSpecification()).Text = new VariableString(text);
	}
}

/// <summary>BOOLERR: a cell holding a Boolean or an error code.</summary>
internal class BoolCellRecord : CellPart
{
	public BoolCellRecord(BiffRecord record)
		: base(record)
	{
	}

	/// <summary>An error value is none of the kinds the model reads; it counts as blank.</summary>
	public override Unit GetCellType()
	{
		return ((BoolErrRecord)this.GetSpecification()).IsError.Value().GetValueOrDefault() == 0 ? Unit.Bool : Unit.Blank;
	}

	public override object GetValue(BinaryDocument document)
	{
		BoolErrRecord record = (BoolErrRecord)this.GetSpecification();
		if (record.IsError.Value().GetValueOrDefault() != 0)
		{
			return null;
		}
		return record.Value.Value().GetValueOrDefault() != 0;
	}

	public void a(bool? value)
	{
		BoolErrRecord record = (BoolErrRecord)this.GetSpecification();
		record.Value.Value(value.HasValue ? new byte?(value.Value ? (byte)1 : (byte)0) : null);
		record.IsError.Value(new byte?(0));
	}
}

/// <summary>
/// FORMULA: a cell holding a formula; its value is the formula text. A STRING record with the
/// cached text result travels with it.
/// </summary>
internal class FormulaCellRecord : CellPart
{
	public FormulaCellRecord(BiffRecord record)
		: base(record)
	{
	}

	public override Unit GetCellType()
	{
		return Unit.Formula;
	}

	public override object GetValue(BinaryDocument document)
	{
		EntryListRecord2 tokens = this.c().ParsedTokens;
		if (tokens == null || tokens.Entries == null)
		{
			return string.Empty;
		}
		return FormulaWriter.ToFormulaString(tokens.Entries, document);
	}

	/// <summary>The FORMULA fields: ParsedTokens holds the parsed formula.</summary>
	public FormulaRecord c()
	{
		return (FormulaRecord)this.GetSpecification();
	}

	/// <summary>Starts an empty formula, for tokens set in code.</summary>
	public void d()
	{
		this.c().ParsedTokens = new EntryListRecord2();
	}
}

/// <summary>
/// ROW: the row record of the cell table, with its index, used-column range, height and flags.
/// </summary>
internal class Column2 : BiffRecord
{
	public Column2(BiffRecord record)
		: base(record)
	{
	}

	private RowRecord Row()
	{
		return (RowRecord)this.GetSpecification();
	}

	private byte? Bits(BitField field, int start, int count)
	{
		if (!field.Value().HasValue)
		{
			return null;
		}
		byte bits;
		field.GetBits(out bits, start, count);
		return bits;
	}

	private void SetBits(BitField field, byte? value, int start, int count)
	{
		if (value.HasValue)
		{
			field.SetBits((uint)value.Value, start, count);
		}
	}

	/// <summary>The row index.</summary>
	public ushort? i()
	{
		return this.Row().Row.Value();
	}

	public ushort? GetRowIndex()
	{
		return this.i();
	}

	public void b(ushort? row)
	{
		this.Row().Row.Value(row);
	}

	/// <summary>The first used column.</summary>
	public ushort? l()
	{
		return this.Row().FirstColumn.Value();
	}

	public void e(ushort? column)
	{
		this.Row().FirstColumn.Value(column);
	}

	/// <summary>One past the last used column.</summary>
	public ushort? c()
	{
		return this.Row().LastColumn.Value();
	}

	public void d(ushort? column)
	{
		this.Row().LastColumn.Value(column);
	}

	/// <summary>The height in twips (15 bits).</summary>
	public ushort? d()
	{
		ushort? height = this.Row().Height.Value();
		return height.HasValue ? new ushort?((ushort)(height.Value & 0x7FFF)) : null;
	}

	public void c(ushort? height)
	{
		if (height.HasValue)
		{
			this.Row().Height.SetBits((uint)height.Value, 0, 15);
		}
	}

	/// <summary>The outline level (flags bits 0-2).</summary>
	public byte? h()
	{
		return this.Bits(this.Row().Flags, 0, 3);
	}

	public void a(byte? level)
	{
		this.SetBits(this.Row().Flags, level, 0, 3);
	}

	/// <summary>Collapsed (flags bit 4).</summary>
	public void e(byte? collapsed)
	{
		this.SetBits(this.Row().Flags, collapsed, 4, 1);
	}

	/// <summary>Hidden (fDyZero, flags bit 5).</summary>
	public byte? m()
	{
		return this.Bits(this.Row().Flags, 5, 1);
	}

	public void f(byte? hidden)
	{
		this.SetBits(this.Row().Flags, hidden, 5, 1);
	}

	/// <summary>Custom height (fUnsynced, flags bit 6).</summary>
	public byte? e()
	{
		return this.Bits(this.Row().Flags, 6, 1);
	}

	public void h(byte? customHeight)
	{
		this.SetBits(this.Row().Flags, customHeight, 6, 1);
	}

	/// <summary>Custom format (fGhostDirty, flags bit 7): the row has a format of its own.</summary>
	public byte? g()
	{
		return this.Bits(this.Row().Flags, 7, 1);
	}

	public void b(byte? customFormat)
	{
		this.SetBits(this.Row().Flags, customFormat, 7, 1);
	}

	/// <summary>The row's XF index, as the style indexer sets it.</summary>
	public void a(ushort xf)
	{
		this.k(new ushort?(xf));
	}

	/// <summary>The row's XF index (bits 0-11 of the second flag word).</summary>
	public ushort? k()
	{
		BitField field = this.Row().StyleFlags;
		if (!field.Value().HasValue)
		{
			return null;
		}
		ushort xf;
		field.GetBits(out xf, 0, 12);
		return xf;
	}

	public void k(ushort? xf)
	{
		if (xf.HasValue)
		{
			this.Row().StyleFlags.SetBits((uint)xf.Value, 0, 12);
		}
	}

	/// <summary>Thick top border (fExAsc, bit 12 of the second flag word).</summary>
	public byte? a()
	{
		return this.Bits(this.Row().StyleFlags, 12, 1);
	}

	public void c(byte? thickTop)
	{
		this.SetBits(this.Row().StyleFlags, thickTop, 12, 1);
	}

	/// <summary>Thick bottom border (fExDes, bit 13 of the second flag word).</summary>
	public byte? f()
	{
		return this.Bits(this.Row().StyleFlags, 13, 1);
	}

	public void d(byte? thickBottom)
	{
		this.SetBits(this.Row().StyleFlags, thickBottom, 13, 1);
	}
}

/// <summary>DBCELL: the offsets that close one block of rows of the cell table.</summary>
internal class SequenceBuilder : BiffRecord
{
	public SequenceBuilder(BiffRecord record)
		: base(record)
	{
		DbCellRecord cell = (DbCellRecord)this.GetSpecification();
		if (cell.CellOffsets == null)
		{
			cell.CellOffsets = new List<BitField>();
		}
	}

	public void a(uint? rowOffset)
	{
		((DbCellRecord)this.GetSpecification()).RowOffset.Value(rowOffset);
	}

	public List<BitField> a()
	{
		return ((DbCellRecord)this.GetSpecification()).CellOffsets;
	}
}

/// <summary>
/// One cell of the cell table: its record (null for a cell that was only made room for) and,
/// while a sheet is read, the workbook that its text and formula refer to.
/// </summary>
internal class CellSource
{
	private CellPart record;
	private BinaryDocument document;

	public CellSource()
	{
	}

	public CellSource(CellPart record)
	{
		this.record = record;
	}

	public CellPart GetRecord()
	{
		return this.record;
	}

	/// <summary>The record (d) and its replacement (a).</summary>
	public BiffRecord d()
	{
		return this.record;
	}

	public void a(CellPart value)
	{
		this.record = value;
	}

	public ushort? GetRow()
	{
		return this.record == null ? null : this.record.GetRow();
	}

	public ushort? g()
	{
		return this.GetRow();
	}

	public ushort? GetColumn()
	{
		return this.record == null ? null : this.record.GetColumn();
	}

	public ushort? a()
	{
		return this.GetColumn();
	}

	public Unit GetCellType()
	{
		return this.record == null ? Unit.Blank : this.record.GetCellType();
	}

	public object GetValue()
	{
		return this.record == null ? null : this.record.GetValue(this.document);
	}

	internal void SetDocument(BinaryDocument value)
	{
		this.document = value;
	}
}
