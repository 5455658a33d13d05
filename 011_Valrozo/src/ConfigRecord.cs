/// <summary>
/// Holds a fixed 34-byte record of unsigned words, one signed word, two doubles and packed flag
/// bits, with defaults assigned in every constructor. WriteFields and ReadFields walk the offsets
/// given by the FieldLayout attributes in the same order: words at 0 to 8, a mode word at 10 whose
/// bytes 10 and 11 also carry the flag bits, words at 12 and 14, doubles at 16 and 24, and a word
/// at 32. Every property setter except IsValid clears isValid, so any change made through the
/// properties marks the record not valid until IsValid is set again.
/// </summary>
internal class ConfigRecord : RecordBase2 {
	// Fields
	private const int RecordSize = 34;

	/// <summary>
	/// 0x0C00 covers bits 10 and 11 of modeBits, so after ModeShift the mode reads back as a value
	/// from 0 to 3.
	/// </summary>
	internal const ushort ModeMask = 3072;

	internal const int ModeShift = 10;

	[FieldLayout(10, 4, FieldKind.Packed)]
	private bool flag4;

	[FieldLayout(10, 0, FieldKind.Packed)]
	private bool flag0;

	[FieldLayout(10, 3, FieldKind.Packed)]
	private bool flag3;

	[FieldLayout(10, 6, FieldKind.Packed)]
	private bool flag6;

	[FieldLayout(10, 5, FieldKind.Packed)]
	private bool flag5;

	[FieldLayout(10, 1, FieldKind.Packed)]
	private bool flag1;

	/// <summary>
	/// Shares byte 10 with modeBits and the other flags. It defaults to true and is cleared by
	/// every other setter.
	/// </summary>
	[FieldLayout(10, 2, FieldKind.Packed)]
	private bool isValid;

	[FieldLayout(11, 1, FieldKind.Packed)]
	private bool secondFlag1;

	[FieldLayout(10, 7, FieldKind.Packed)]
	private bool flag7;

	[FieldLayout(24, 8, FieldKind.Double)]
	private double primaryDouble;

	[FieldLayout(16, 8, FieldKind.Double)]
	private double secondaryDouble;

	[FieldLayout(4, 2)]
	private short word4;

	[FieldLayout(32, 2)]
	private ushort extraWord;

	[FieldLayout(8, 2)]
	private ushort word8;

	[FieldLayout(6, 2)]
	private ushort word6;

	[FieldLayout(12, 2)]
	private ushort word12;

	[FieldLayout(10, 2)]
	private ushort modeBits;

	[FieldLayout(0, 2)]
	private ushort word0;

	[FieldLayout(2, 2)]
	private ushort word2;

	[FieldLayout(14, 2)]
	private ushort word14;

	// Constructors
	public ConfigRecord() {
		// The same defaults are assigned in all three constructors, so a change to one must be
		// repeated in the other two. modeBits = 4 leaves bits 10 and 11 clear, so Mode starts at
		// 0.
		this.flag6 = true;
		this.flag1 = true;
		this.isValid = true;
		this.primaryDouble = 0.50;
		this.secondaryDouble = 0.50;
		this.word4 = 1;
		this.extraWord = 1;
		this.word8 = 1;
		this.word6 = 1;
		this.word12 = 600;
		this.modeBits = 4;
		this.word0 = 9;
		this.word2 = 100;
		this.word14 = 600;
		this.z(161);
	}

	public ConfigRecord(int value): base(value) {
		this.flag6 = true;
		this.flag1 = true;
		this.isValid = true;
		this.primaryDouble = 0.50;
		this.secondaryDouble = 0.50;
		this.word4 = 1;
		this.extraWord = 1;
		this.word8 = 1;
		this.word6 = 1;
		this.word12 = 600;
		this.modeBits = 4;
		this.word0 = 9;
		this.word2 = 100;
		this.word14 = 600;
		this.z(161);
	}

	public ConfigRecord(System.IO.Stream stream, out int bytesRead): base(stream, out bytesRead) {
		this.flag6 = true;
		this.flag1 = true;
		this.isValid = true;
		this.primaryDouble = 0.50;
		this.secondaryDouble = 0.50;
		this.word4 = 1;
		this.extraWord = 1;
		this.word8 = 1;
		this.word6 = 1;
		this.word12 = 600;
		this.modeBits = 4;
		this.word0 = 9;
		this.word2 = 100;
		this.word14 = 600;
		this.z(161);
	}

	// Methods
	internal override int GetSize(SerializationContext context)
	{
		return 34;
	}

	public override void WriteFields(BinaryAccessor buffer, int offset, SerializationContext context)
	{
		// The 34 bytes run from offset 0 to 33, ending with extraWord at offset 32.
		this.dataSize = 34;
		buffer.WriteUInt16(offset, this.word0);
		offset = offset + 2;
		buffer.WriteUInt16(offset, this.word2);
		offset = offset + 2;
		buffer.WriteInt16(offset, this.word4);
		offset = offset + 2;
		buffer.WriteUInt16(offset, this.word6);
		offset = offset + 2;
		buffer.WriteUInt16(offset, this.word8);
		offset = offset + 2;
		// The whole mode word is written first, and then eight flags are set bit by bit in byte 10
		// and one in byte 11. Because ByteBuffer.WriteBool changes only its own bit, reversing
		// this order would let the word overwrite the flags.
		buffer.WriteUInt16(offset, this.modeBits);
		buffer.WriteBool(offset, this.flag0, 0);
		buffer.WriteBool(offset, this.flag1, 1);
		buffer.WriteBool(offset, this.isValid, 2);
		buffer.WriteBool(offset, this.flag3, 3);
		buffer.WriteBool(offset, this.flag4, 4);
		buffer.WriteBool(offset, this.flag5, 5);
		buffer.WriteBool(offset, this.flag6, 6);
		buffer.WriteBool(offset, this.flag7, 7);
		// One is added after the flag byte and one more after byte 11, so together the two steps
		// pass over both bytes of modeBits.
		offset = offset + 1;
		buffer.WriteBool(offset, this.secondFlag1, 1);
		offset = offset + 1;
		buffer.WriteUInt16(offset, this.word12);
		offset = offset + 2;
		buffer.WriteUInt16(offset, this.word14);
		offset = offset + 2;
		buffer.WriteDouble(offset, this.secondaryDouble);
		offset = offset + 8;
		buffer.WriteDouble(offset, this.primaryDouble);
		offset = offset + 8;
		buffer.WriteUInt16(offset, this.extraWord);
	}

	public override void ReadFields(BinaryAccessor buffer, int offset, int length, SerializationContext context)
	{
		this.dataSize = 34;
		this.word0 = buffer.ReadUInt16(offset);
		offset = offset + 2;
		this.word2 = buffer.ReadUInt16(offset);
		offset = offset + 2;
		this.word4 = buffer.ReadInt16(offset);
		offset = offset + 2;
		this.word6 = buffer.ReadUInt16(offset);
		offset = offset + 2;
		this.word8 = buffer.ReadUInt16(offset);
		offset = offset + 2;
		// modeBits is read whole, so it also holds the flag bits; the flags are then taken from
		// bytes 10 and 11 of that same word.
		this.modeBits = buffer.ReadUInt16(offset);
		this.flag0 = buffer.HasBit(offset, 0);
		this.flag1 = buffer.HasBit(offset, 1);
		this.isValid = buffer.HasBit(offset, 2);
		this.flag3 = buffer.HasBit(offset, 3);
		this.flag4 = buffer.HasBit(offset, 4);
		this.flag5 = buffer.HasBit(offset, 5);
		this.flag6 = buffer.HasBit(offset, 6);
		this.flag7 = buffer.HasBit(offset, 7);
		offset = offset + 1;
		this.secondFlag1 = buffer.HasBit(offset, 1);
		offset = offset + 1;
		this.word12 = buffer.ReadUInt16(offset);
		offset = offset + 2;
		this.word14 = buffer.ReadUInt16(offset);
		offset = offset + 2;
		this.secondaryDouble = buffer.ReadDouble(offset);
		offset = offset + 8;
		this.primaryDouble = buffer.ReadDouble(offset);
		offset = offset + 8;
		this.extraWord = buffer.ReadUInt16(offset);
		offset = offset + 2;
	}

	public ushort ExtraWord
	{
		get
		{
			return this.extraWord;
		}
		set
		{
			this.extraWord = value;
			this.isValid = false;
		}
	}

	public ushort Word8
	{
		get
		{
			return this.word8;
		}
		set
		{
			this.word8 = value;
			this.isValid = false;
		}
	}

	public ushort Word6
	{
		get
		{
			return this.word6;
		}
		set
		{
			this.word6 = value;
			this.isValid = false;
		}
	}

	public double PrimaryDouble
	{
		get
		{
			return this.primaryDouble;
		}
		set
		{
			this.primaryDouble = value;
			this.isValid = false;
		}
	}

	public double SecondaryDouble
	{
		get
		{
			return this.secondaryDouble;
		}
		set
		{
			this.secondaryDouble = value;
			this.isValid = false;
		}
	}

	public ushort Word12
	{
		get
		{
			return this.word12;
		}
		set
		{
			this.word12 = value;
			this.isValid = false;
		}
	}

	public bool Flag4
	{
		get
		{
			return this.flag4;
		}
		set
		{
			this.flag4 = value;
			this.isValid = false;
		}
	}

	public bool Flag0
	{
		get
		{
			return this.flag0;
		}
		set
		{
			this.flag0 = value;
			this.isValid = false;
		}
	}

	public bool Flag3
	{
		get
		{
			return this.flag3;
		}
		set
		{
			this.flag3 = value;
			this.isValid = false;
		}
	}

	public bool Flag6
	{
		get
		{
			return this.flag6;
		}
		set
		{
			this.flag6 = value;
			this.isValid = false;
		}
	}

	public bool Flag5
	{
		get
		{
			return this.flag5;
		}
		set
		{
			this.flag5 = value;
			this.isValid = false;
		}
	}

	public bool Flag1
	{
		get
		{
			return this.flag1;
		}
		set
		{
			this.flag1 = value;
			this.isValid = false;
		}
	}

	/// <summary>
	/// The only setter that does not clear isValid, which makes it the way to mark the record valid
	/// again.
	/// </summary>
	public bool IsValid
	{
		get
		{
			return this.isValid;
		}
		set
		{
			this.isValid = value;
		}
	}

	public bool SecondFlag1
	{
		get
		{
			return this.secondFlag1;
		}
		set
		{
			this.secondFlag1 = value;
			this.isValid = false;
		}
	}

	public bool Flag7
	{
		get
		{
			return this.flag7;
		}
		set
		{
			this.flag7 = value;
			this.isValid = false;
		}
	}

	/// <summary>
	/// Fixed size and minimum size both equal the 34 bytes that WriteFields writes.
	/// </summary>
	internal override int GetFixedSize()			{
			return 34;
		}

	internal override int GetMinSize()			{
			return 34;
		}

	/// <summary>
	/// The one signed word in the record, stored with WriteInt16 at offset 4.
	/// </summary>
	public short Word4
	{
		get
		{
			return this.word4;
		}
		set
		{
			this.word4 = value;
			this.isValid = false;
		}
	}

	public ushort Word0
	{
		get
		{
			return this.word0;
		}
		set
		{
			this.word0 = value;
			this.isValid = false;
		}
	}

	public ConfigMode Mode
	{
		get
		{
			return (ConfigMode)(RecordBase2.a(this.modeBits, ModeMask) >> ModeShift);
		}
		set
		{
			// The mode is shifted into place before the call: mode 2 becomes 2 << 10 = 0x0800,
			// which lies inside ModeMask 0x0C00.
			RecordBase2.a(ref this.modeBits, ModeMask, (ushort)((int)value << ModeShift));
			this.isValid = false;
		}
	}

	public ushort Word2
	{
		get
		{
			return this.word2;
		}
		set
		{
			this.word2 = value;
			this.isValid = false;
		}
	}

	public ushort Word14
	{
		get
		{
			return this.word14;
		}
		set
		{
			this.word14 = value;
			this.isValid = false;
		}
	}
}
