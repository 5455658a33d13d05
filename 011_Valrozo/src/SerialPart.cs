/// <summary>0x101D AXIS [MS-XLS 2.4.11]: the kind of the axis whose records follow.</summary>
internal class SerialPart : RecordBase2
{
	internal enum PartKind : ushort
	{
		Category = 0,
		Value = 1,
		Series = 2,
		a = Category,
		b = Value,
		c = Series,
	}

	private PartKind kind;

	public SerialPart()
	{
		// 4125 is 0x101D, the record type in the summary.
		this.SetRecordType(4125);
	}

	internal PartKind g() { return this.kind; }

	internal override int GetFixedSize()
	{
		return 18;
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		accessor.WriteUInt16(offset, (ushort)this.kind);
		// The kind is followed by 16 zero bytes, so the payload is always 18 bytes.
		accessor.WriteByteRange(offset + 2, new byte[16], 0, 16);
		this.dataSize = 18;
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		// Only the kind is read; the remaining bytes are ignored.
		this.kind = (PartKind)accessor.ReadUInt16(offset);
	}
}
