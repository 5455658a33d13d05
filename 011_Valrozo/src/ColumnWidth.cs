/*
 * Holds one SELECTION record and reads or writes its fields at a given offset. The layout is a
 * 9-byte header (pane byte, active row, active column, index of the active range, range count)
 * followed by 6 bytes per range: first and last row as 16-bit values, then first and last column
 * as single bytes. GetSize, WriteFields and ReadFields all follow this layout, so they must change
 * together.
 */
using System;

/// <summary>
/// 0x001D SELECTION [MS-XLS 2.4.248]: the selected ranges of a pane, the active cell and which of the ranges
/// holds it.
/// </summary>
internal class ColumnWidth : RecordBase2
{
	/// <summary>RefU [MS-XLS 2.5.207]: rows and columns of a selected range.</summary>
	internal struct RangeSpan
	{
		internal ushort FirstRow;
		internal ushort LastRow;
		internal byte FirstColumn;
		internal byte LastColumn;

		public RangeSpan(ushort firstRow, ushort lastRow, byte firstColumn, byte lastColumn)
		{
			this.FirstRow = firstRow;
			this.LastRow = lastRow;
			this.FirstColumn = firstColumn;
			this.LastColumn = lastColumn;
		}
	}

	/// <summary>
	/// With these defaults, a new record has pane 3 and one range of all zeros, so it writes 15
	/// bytes.
	/// </summary>
	private byte pane = 3;
	private ushort row;
	private ushort column;
	private ushort activeSpan;
	private RangeSpan[] spans = new RangeSpan[] { new RangeSpan(0, 0, 0, 0) };

	public ColumnWidth()
	{
		// 29 is the record type 0x001D given in the class summary.
		this.SetRecordType(29);
	}

	/// <summary>The pane (pnn): 0 bottom right, 1 top right, 2 bottom left, 3 top left.</summary>
	internal byte h() { return this.pane; }
	internal byte GetPane() { return this.pane; }
	internal void a(byte value) { this.pane = value; }

	internal ushort b() { return this.row; }
	internal ushort GetActiveRow() { return this.row; }
	internal void b(ushort value) { this.row = value; }

	internal ushort g() { return this.column; }
	internal ushort GetActiveColumn() { return this.column; }
	internal void c(ushort value) { this.column = value; }

	/// <summary>
	/// Replacing the ranges resets activeSpan to 0, so it points at the first new range.
	/// </summary>
	internal void a(RangeSpan[] value)
	{
		this.spans = value;
		this.activeSpan = 0;
	}

	/// <summary>
	/// Grows the array to index + 1 when needed, and any skipped slots hold default ranges.
	/// Example: with one range, index 3 gives four ranges, of which the middle two are zero.
	/// </summary>
	internal void a(int index, RangeSpan value)
	{
		if (index >= this.spans.Length)
		{
			Array.Resize(ref this.spans, index + 1);
		}
		this.spans[index] = value;
	}

	internal override int GetSize(SerializationContext context)
	{
		// Example: two ranges give 9 + 12 = 21 bytes.
		return 9 + 6 * this.spans.Length;
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		accessor.WriteByte(offset, this.pane);
		accessor.WriteUInt16(offset + 1, this.row);
		accessor.WriteUInt16(offset + 3, this.column);
		accessor.WriteUInt16(offset + 5, this.activeSpan);
		accessor.WriteUInt16(offset + 7, (ushort)this.spans.Length);
		for (int i = 0; i < this.spans.Length; i++)
		{
			int at = offset + 9 + 6 * i;
			accessor.WriteUInt16(at, this.spans[i].FirstRow);
			accessor.WriteUInt16(at + 2, this.spans[i].LastRow);
			accessor.WriteByte(at + 4, this.spans[i].FirstColumn);
			accessor.WriteByte(at + 5, this.spans[i].LastColumn);
		}
		// Records the written size, which equals GetSize for the current ranges.
		this.dataSize = this.GetSize(context);
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		this.pane = accessor.ReadByte(offset);
		this.row = accessor.ReadUInt16(offset + 1);
		this.column = accessor.ReadUInt16(offset + 3);
		this.activeSpan = accessor.ReadUInt16(offset + 5);
		// The stored count is capped by the bytes present. With length 21, at most (21 - 9) / 6 =
		// 2 ranges are read, even if the header claims more.
		this.spans = new RangeSpan[Math.Min(accessor.ReadUInt16(offset + 7), (length - 9) / 6)];
		for (int i = 0; i < this.spans.Length; i++)
		{
			int at = offset + 9 + 6 * i;
			this.spans[i] = new RangeSpan(accessor.ReadUInt16(at), accessor.ReadUInt16(at + 2), accessor.ReadByte(at + 4), accessor.ReadByte(at + 5));
		}
	}

	public override object Clone()
	{
		ColumnWidth copy = (ColumnWidth)base.Clone();
		// Gives the copy its own array of ranges, so writing a range into one record leaves the
		// other unchanged.
		copy.spans = (RangeSpan[])this.spans.Clone();
		return copy;
	}
}
