/// <summary>0x1041 AXISPARENT [MS-XLS 2.4.13]: the axis group of the records after it: 0 primary, 1 secondary.</summary>
internal class StateFlags : RecordBase2
{
	private ushort axis;

	public StateFlags()
	{
		this.SetRecordType(4161);
	}

	internal int f() { return this.axis; }
	internal void a(int value) { this.axis = (ushort)value; }

	/// <summary>
	/// 18 bytes: the axis as a ushort, then 16 zero bytes.
	/// </summary>
	internal override int GetFixedSize()
	{
		return 18;
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		accessor.WriteUInt16(offset, this.axis);
		accessor.WriteByteRange(offset + 2, new byte[16], 0, 16);
		this.dataSize = 18;
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		// Only the first two bytes are read, so a written record always carries zeros in the 16
		// after them.
		this.axis = accessor.ReadUInt16(offset);
	}
}
