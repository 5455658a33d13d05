/// <summary>
/// Maps a fixed four-byte block: a 16-bit key at offset 0, whose first byte also carries the locked
/// flag in bit 0 and the sealed flag in bit 1, then a 16-bit count at offset 2. WriteFields writes
/// the key before the two flags, so the flag bits are applied on top of the key's bytes. ReadFields
/// reads the key with those bits still inside it. Key has no setter, so in this class only
/// ReadFields changes it.
/// </summary>
internal class FlagsRecord3 : RecordBase2
{
    internal const int BlockSize = 4;

	[FieldLayout(0, 1, FieldKind.Packed)]
	private bool isSealed;

	[FieldLayout(0, 0, FieldKind.Packed)]
	private bool isLocked;

	[FieldLayout(0, 2)]
	private ushort key;

	[FieldLayout(2, 2)]
	private ushort count;

	public FlagsRecord3()
	{
		this.z(4158);
	}

	public FlagsRecord3(int recordLength)
		: base(recordLength)
	{
		this.z(4158);
	}

	public FlagsRecord3(System.IO.Stream stream, out int bytesRead)
		: base(stream, out bytesRead)
	{
		this.z(4158);
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		accessor.WriteUInt16(offset, key);
		accessor.WriteBool(offset, isLocked, 0);
		accessor.WriteBool(offset, isSealed, 1);
		accessor.WriteUInt16(offset + 2, count);
		dataSize = 4;
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		key = accessor.ReadUInt16(offset);
		isLocked = accessor.HasBit(offset, 0);
		isSealed = accessor.HasBit(offset, 1);
		count = accessor.ReadUInt16(offset + 2);
	}

	public bool IsSealed
	{
		get
		{
			return isSealed;
		}
		set
		{
			isSealed = value;
		}
	}

	public bool IsLocked
	{
		get
		{
			return isLocked;
		}
		set
		{
			isLocked = value;
		}
	}

	internal override int GetMinSize()
	{
		return 4;
	}

	internal override int GetFixedSize()
	{
		return 4;
	}

	public ushort Key
	{
		get
		{
			return key;
		}
	}

	public ushort Count
	{
		get
		{
			return count;
		}
		set
		{
			count = value;
		}
	}
}
