/*
 * Stores record type 65 as a fixed ten-byte block of five consecutive 16-bit values, at offsets 0,
 * 2, 4, 6 and 8. WriteFields and ReadFields move the fields through a BinaryAccessor starting at a
 * base offset given by the caller. GetSize, GetMinSize and GetFixedSize all report the same ten
 * bytes.
 */
using System.IO;

/// <summary>
/// Record 65 holding five 16-bit values in ten bytes.
/// </summary>
internal class IndexBlock : RecordBase2
{
	private const int FixedSize = 10;

	/// <summary>
	/// Four of the values are held as int but stored in only 16 bits each, as shown in WriteFields.
	/// </summary>
	[FieldLayout(6, 2)]
	private int offset6;
	[FieldLayout(4, 2)]
	private int offset4;
	[FieldLayout(2, 2)]
	private int offset2;
	[FieldLayout(0, 2)]
	private int offset0;
	[FieldLayout(8, 2)]
	private ushort offset8;

	public IndexBlock()
	{
		SetRecordType(65);
	}

	public IndexBlock(int length) : base(length)
	{
		SetRecordType(65);
	}

	public IndexBlock(Stream stream, out int bytesRead) : base(stream, out bytesRead)
	{
		SetRecordType(65);
	}

	internal override int GetSize(SerializationContext context)
	{
		return FixedSize;
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		// In the default unchecked context the casts keep only the low 16 bits, so 70000 is
		// written as 4464 (70000 − 65536). ReadFields therefore only ever returns 0 to 65535.
		accessor.WriteUInt16(offset, (ushort)offset0);
		accessor.WriteUInt16(offset + 2, (ushort)offset2);
		accessor.WriteUInt16(offset + 4, (ushort)offset4);
		accessor.WriteUInt16(offset + 6, (ushort)offset6);
		accessor.WriteUInt16(offset + 8, offset8);
		// dataLength is set after the write so it matches the ten bytes just written.
		dataLength = FixedSize;
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		offset0 = accessor.ReadUInt16(offset);
		offset2 = accessor.ReadUInt16(offset + 2);
		offset4 = accessor.ReadUInt16(offset + 4);
		offset6 = accessor.ReadUInt16(offset + 6);
		offset8 = accessor.ReadUInt16(offset + 8);
	}

	public ushort GetOffset8()
	{
		return offset8;
	}

	public void SetOffset8(ushort value)
	{
		offset8 = value;
	}

	public int GetOffset6()
	{
		return offset6;
	}

	public void SetOffset6(int value)
	{
		offset6 = value;
	}

	public int GetOffset4()
	{
		return offset4;
	}

	public void SetOffset4(int value)
	{
		offset4 = value;
	}

	public int GetOffset2()
	{
		return offset2;
	}

	public void SetOffset2(int value)
	{
		offset2 = value;
	}

	internal override int GetMinSize()
	{
		return FixedSize;
	}

	internal override int GetFixedSize()
	{
		return FixedSize;
	}

	public int GetOffset0()
	{
		return offset0;
	}

	public void SetOffset0(int value)
	{
		offset0 = value;
	}
}
