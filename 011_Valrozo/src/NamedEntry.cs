/*
 * Stores record type 199 as a 14-byte fixed block followed by a Unicode name with a count.
 * WriteFields lays out the fields through a BinaryAccessor at a base offset given by the caller,
 * and ReadFields reads them back at the same offsets. The layout is a 16-bit value at 0 whose two
 * bytes also carry flag bits, a 32-bit value at 2, a 16-bit value at 6, the key at 8, a 16-bit
 * value at 12, and the name from 14. GetSize gives the written length, and each write sets
 * dataLength to it.
 */
using System;
using System.IO;

/// <summary>
/// Record 199 holding bit flags, numeric fields and a Unicode name.
/// </summary>
internal class NamedEntry : RecordBase2
{
	private const int FixedSize = 14;

	[FieldLayout(1, 3, FieldKind.Packed)]
	private bool flag1Bit3;
	[FieldLayout(0, 5, FieldKind.Packed)]
	private bool flag0Bit5;
	[FieldLayout(0, 6, FieldKind.Packed)]
	private bool flag0Bit6;
	[FieldLayout(0, 0, FieldKind.Packed)]
	private bool flag0Bit0;
	[FieldLayout(1, 1, FieldKind.Packed)]
	private bool flag1Bit1;
	[FieldLayout(0, 1, FieldKind.Packed)]
	private bool flag0Bit1;
	[FieldLayout(0, 7, FieldKind.Packed)]
	private bool flag0Bit7;
	[FieldLayout(1, 0, FieldKind.Packed)]
	private bool flag1Bit0;
	[FieldLayout(1, 2, FieldKind.Packed)]
	private bool flag1Bit2;
	/// <summary>
	/// Name is null until SetName or ReadFields assigns it. GetSize dereferences it, so a name must
	/// be set before the record is sized or written.
	/// </summary>
	[FieldLayout(14, FieldKind.Unicode2)]
	private string name;
	[FieldLayout(6, 2)]
	private ushort offset6;
	[FieldLayout(12, 2)]
	private ushort offset12;
	[FieldLayout(0, 2)]
	private ushort offset0;
	[FieldLayout(2, 4)]
	private uint offset2;
	[FieldLayout(8, 4)]
	private uint key;

	public NamedEntry()
	{
		SetRecordType(199);
	}

	public NamedEntry(int length) : base(length)
	{
		SetRecordType(199);
	}

	public NamedEntry(Stream stream, out int bytesRead) : base(stream, out bytesRead)
	{
		SetRecordType(199);
	}

	internal override int GetSize(SerializationContext context)
	{
		// The size is the 14 fixed bytes, 3 more bytes, and 2 bytes per character. For example,
		// "Abc" gives 17 + 6 = 23.
		return 17 + name.Length * 2;
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		// offset0 is written first, and the flag writes then change bits 0, 1, 5, 6 and 7 of its
		// first byte and bits 0 to 3 of its second. Reversing the order would let the offset0
		// write overwrite those flags.
		accessor.WriteUInt16(offset, offset0);
		accessor.WriteBool(offset, flag0Bit0, 0);
		accessor.WriteBool(offset, flag0Bit1, 1);
		accessor.WriteBool(offset, flag0Bit5, 5);
		accessor.WriteBool(offset, flag0Bit6, 6);
		accessor.WriteBool(offset, flag0Bit7, 7);
		accessor.WriteBool(offset + 1, flag1Bit0, 0);
		accessor.WriteBool(offset + 1, flag1Bit1, 1);
		accessor.WriteBool(offset + 1, flag1Bit2, 2);
		accessor.WriteBool(offset + 1, flag1Bit3, 3);
		accessor.WriteUInt32(offset + 2, offset2);
		accessor.WriteUInt16(offset + 6, offset6);
		accessor.WriteUInt32(offset + 8, key);
		accessor.WriteUInt16(offset + 12, offset12);
		accessor.WriteStringCount(offset + 14, name);
		// dataLength uses the same formula as GetSize, so it covers the name bytes as well as the
		// fixed part.
		dataLength = GetSize(context);
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		// The value read back includes the flag bits, because the flags and offset0 share these
		// two bytes.
		offset0 = accessor.ReadUInt16(offset);
		flag0Bit0 = accessor.HasBit(offset, 0);
		flag0Bit1 = accessor.HasBit(offset, 1);
		flag0Bit5 = accessor.HasBit(offset, 5);
		flag0Bit6 = accessor.HasBit(offset, 6);
		flag0Bit7 = accessor.HasBit(offset, 7);
		flag1Bit0 = accessor.HasBit(offset + 1, 0);
		flag1Bit1 = accessor.HasBit(offset + 1, 1);
		flag1Bit2 = accessor.HasBit(offset + 1, 2);
		flag1Bit3 = accessor.HasBit(offset + 1, 3);
		offset2 = accessor.ReadUInt32(offset + 2);
		offset6 = accessor.ReadUInt16(offset + 6);
		key = accessor.ReadUInt32(offset + 8);
		offset12 = accessor.ReadUInt16(offset + 12);
		int bytesRead;
		// The name is read from offset 14, where WriteStringCount placed it in WriteFields.
		name = accessor.ReadPrefixedString(offset + 14, out bytesRead);
	}

	public bool GetFlag1Bit3()
	{
		return flag1Bit3;
	}

	public void SetFlag1Bit3(bool value)
	{
		flag1Bit3 = value;
	}

	public bool GetFlag0Bit5()
	{
		return flag0Bit5;
	}

	public void SetFlag0Bit5(bool value)
	{
		flag0Bit5 = value;
	}

	public bool GetFlag0Bit6()
	{
		return flag0Bit6;
	}

	public void SetFlag0Bit6(bool value)
	{
		flag0Bit6 = value;
	}

	public bool GetFlag0Bit0()
	{
		return flag0Bit0;
	}

	public void SetFlag0Bit0(bool value)
	{
		flag0Bit0 = value;
	}

	public bool GetFlag1Bit1()
	{
		return flag1Bit1;
	}

	public void SetFlag1Bit1(bool value)
	{
		flag1Bit1 = value;
	}

	public bool GetFlag0Bit1()
	{
		return flag0Bit1;
	}

	public void SetFlag0Bit1(bool value)
	{
		flag0Bit1 = value;
	}

	public bool GetFlag0Bit7()
	{
		return flag0Bit7;
	}

	public void SetFlag0Bit7(bool value)
	{
		flag0Bit7 = value;
	}

	public bool GetFlag1Bit0()
	{
		return flag1Bit0;
	}

	public void SetFlag1Bit0(bool value)
	{
		flag1Bit0 = value;
	}

	public bool GetFlag1Bit2()
	{
		return flag1Bit2;
	}

	public void SetFlag1Bit2(bool value)
	{
		flag1Bit2 = value;
	}

	public ushort GetOffset6()
	{
		return offset6;
	}

	public void SetOffset6(ushort value)
	{
		offset6 = value;
	}

	public ushort GetOffset12()
	{
		return offset12;
	}

	public void SetOffset12(ushort value)
	{
		offset12 = value;
	}

	internal override int GetFixedSize()
	{
		return FixedSize;
	}

	public string GetName()
	{
		return name;
	}

	public void SetName(string value)
	{
		if (value == null)
		{
			// Null is rejected so that GetSize can always take name.Length. An empty string is
			// allowed and gives a size of 17.
			throw new ArgumentNullException();
		}
		name = value;
	}

	/// <summary>
	/// offset0 has no setter, so in this class it changes only through ReadFields.
	/// </summary>
	public ushort GetOffset0()
	{
		return offset0;
	}

	public uint GetOffset2()
	{
		return offset2;
	}

	public void SetOffset2(uint value)
	{
		offset2 = value;
	}

	public uint GetKey()
	{
		return key;
	}

	public void SetKey(uint value)
	{
		key = value;
	}
}
