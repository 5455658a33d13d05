/*
 * Stores record type 256 as a 12-byte fixed block followed by a section holding a Unicode text.
 * Prepare rebuilds the data buffer from the fields, and Restore reads the fields back from that
 * buffer, so the two must agree on every offset. The key is at 0, the flag bits are in bytes 0 and
 * 1, category is at 4, level is at 5, and three 16-bit values are at 6, 8 and 10. Each constructor
 * sets level to 10 and the record type to 256.
 */
using System.IO;
using System.Text;

/// <summary>
/// Record 256 holding a key, bit flags, a level, a category and an optional Unicode text.
/// </summary>
internal class ControlHeader : RecordBase
{
	[FieldLayout(1, 4, FieldKind.Packed)]
	private bool flag1Bit4;
	[FieldLayout(1, 2, FieldKind.Packed)]
	private bool flag1Bit2;
	[FieldLayout(1, 3, FieldKind.Packed)]
	private bool flag1Bit3;
	[FieldLayout(1, 1, FieldKind.Packed)]
	private bool flag1Bit1;
	[FieldLayout(1, 5, FieldKind.Packed)]
	private bool flag1Bit5;
	[FieldLayout(0, 2, FieldKind.Packed)]
	private bool flag0Bit2;
	[FieldLayout(0, 4, FieldKind.Packed)]
	private bool flag0Bit4;
	[FieldLayout(0, 3, FieldKind.Packed)]
	private bool flag0Bit3;
	[FieldLayout(0, 1, FieldKind.Packed)]
	private bool flag0Bit1;
	[FieldLayout(0, 7, FieldKind.Packed)]
	private bool flag0Bit7;
	[FieldLayout(0, 0, FieldKind.Packed)]
	private bool flag0Bit0;
	[FieldLayout(5, 1)]
	private byte level;
	[FieldLayout(4, 1)]
	private byte category;
	/// <summary>
	/// Text has no FieldLayout attribute because Prepare and Restore handle it by hand, after the
	/// 12 fixed bytes.
	/// </summary>
	private string text;
	[FieldLayout(10, 2)]
	private ushort offset10;
	[FieldLayout(0, 4)]
	private uint key;
	[FieldLayout(8, 2)]
	private ushort offset8;
	[FieldLayout(6, 2)]
	private ushort offset6;

	public ControlHeader()
	{
		level = 10;
		SetRecordType(256);
	}

	public ControlHeader(int length) : base(length)
	{
		level = 10;
		SetRecordType(256);
	}

	public ControlHeader(Stream stream, out int bytesRead) : base(stream, out bytesRead)
	{
		level = 10;
		SetRecordType(256);
	}

	public override void Prepare(SerializationContext context)
	{
		// The buffer starts as the 12 fixed bytes. dataLength then grows as the extra section is
		// appended, so it ends at 22 plus two bytes per text character.
		dataLength = 12;
		data = new byte[dataLength];
		// The key is written before the flags because the flag writes change bits in bytes 0 and
		// 1, which are inside the key's four bytes. Writing the key afterwards would overwrite
		// those flags.
		WriteUInt32(0, key);
		WriteBool(0, flag0Bit0, 0);
		WriteBool(0, flag0Bit1, 1);
		WriteBool(0, flag0Bit2, 2);
		WriteBool(0, flag0Bit3, 3);
		WriteBool(0, flag0Bit4, 4);
		WriteBool(0, flag0Bit7, 7);
		WriteBool(1, flag1Bit1, 1);
		WriteBool(1, flag1Bit2, 2);
		WriteBool(1, flag1Bit3, 3);
		WriteBool(1, flag1Bit4, 4);
		WriteBool(1, flag1Bit5, 5);
		WriteByte(4, category);
		WriteByte(5, level);
		WriteUInt16(6, offset6);
		WriteUInt16(8, offset8);
		WriteUInt16(10, offset10);

		// The length is counted in UTF-16 characters, not bytes, and null text gives 0 with no
		// text bytes. For example, "Hi" puts count 2 at 12, zeros at 14 and 18, and four text
		// bytes at 22, so dataLength ends at 26.
		int textLength = text == null ? 0 : text.Length;
		SetHasExtraData(true);
		WriteUInt16(dataLength, (ushort)textLength);
		dataLength += 2;
		// These two 32-bit values are always written as zero here, and Restore skips over them.
		WriteInt32(dataLength, 0);
		dataLength += 4;
		WriteInt32(dataLength, 0);
		dataLength += 4;
		if (text != null)
		{
			byte[] bytes = Encoding.Unicode.GetBytes(text);
			WriteByteArray(dataLength, bytes);
			dataLength += bytes.Length;
		}
	}

	public override void Restore()
	{
		// The key is read whole, so its bytes 0 and 1 also hold the flag bits read just below.
		key = ReadUInt32(0);
		flag0Bit0 = HasBit(0, 0);
		flag0Bit1 = HasBit(0, 1);
		flag0Bit2 = HasBit(0, 2);
		flag0Bit3 = HasBit(0, 3);
		flag0Bit4 = HasBit(0, 4);
		flag0Bit7 = HasBit(0, 7);
		flag1Bit1 = HasBit(1, 1);
		flag1Bit2 = HasBit(1, 2);
		flag1Bit3 = HasBit(1, 3);
		flag1Bit4 = HasBit(1, 4);
		flag1Bit5 = HasBit(1, 5);
		category = ReadByte(4);
		level = ReadByte(5);
		offset6 = ReadUInt16(6);
		offset8 = ReadUInt16(8);
		offset10 = ReadUInt16(10);

		// Only a record longer than the 12 fixed bytes has the extra section. A shorter record
		// leaves text as it was, which is null on a new object.
		int position = 12;
		if (dataLength > position)
		{
			int textLength = ReadUInt16(position);
			position += 2;
			// Skips the two 32-bit values that Prepare writes as zeros.
			position += 8;
			// A count of zero leaves text untouched. Otherwise count × 2 bytes are decoded as
			// UTF-16, so count 2 reads bytes 22 to 25.
			if (textLength > 0)
			{
				text = Encoding.Unicode.GetString(data, position, textLength * 2);
			}
		}
	}

	public bool GetFlag1Bit4()
	{
		return flag1Bit4;
	}

	public void SetFlag1Bit4(bool value)
	{
		flag1Bit4 = value;
	}

	public bool GetFlag1Bit2()
	{
		return flag1Bit2;
	}

	public void SetFlag1Bit2(bool value)
	{
		flag1Bit2 = value;
	}

	public bool GetFlag1Bit3()
	{
		return flag1Bit3;
	}

	public void SetFlag1Bit3(bool value)
	{
		flag1Bit3 = value;
	}

	public bool GetFlag1Bit1()
	{
		return flag1Bit1;
	}

	public void SetFlag1Bit1(bool value)
	{
		flag1Bit1 = value;
	}

	public bool GetFlag1Bit5()
	{
		return flag1Bit5;
	}

	public void SetFlag1Bit5(bool value)
	{
		flag1Bit5 = value;
	}

	public bool GetFlag0Bit2()
	{
		return flag0Bit2;
	}

	public void SetFlag0Bit2(bool value)
	{
		flag0Bit2 = value;
	}

	public bool GetFlag0Bit4()
	{
		return flag0Bit4;
	}

	public void SetFlag0Bit4(bool value)
	{
		flag0Bit4 = value;
	}

	public bool GetFlag0Bit3()
	{
		return flag0Bit3;
	}

	public void SetFlag0Bit3(bool value)
	{
		flag0Bit3 = value;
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

	public bool GetFlag0Bit0()
	{
		return flag0Bit0;
	}

	public void SetFlag0Bit0(bool value)
	{
		flag0Bit0 = value;
	}

	public byte GetLevel()
	{
		return level;
	}

	public void SetLevel(byte value)
	{
		level = value;
	}

	public ushort GetOffset10()
	{
		return offset10;
	}

	public void SetOffset10(ushort value)
	{
		offset10 = value;
	}

	/// <summary>
	/// Key has no setter in this class, and within it only Restore assigns the key.
	/// </summary>
	public uint GetKey()
	{
		return key;
	}

	public byte GetCategory()
	{
		return category;
	}

	public ushort GetOffset8()
	{
		return offset8;
	}

	public void SetOffset8(ushort value)
	{
		offset8 = value;
	}

	public ushort GetOffset6()
	{
		return offset6;
	}

	public void SetOffset6(ushort value)
	{
		offset6 = value;
	}
}
