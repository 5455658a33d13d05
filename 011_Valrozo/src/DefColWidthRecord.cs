/// <summary>0x0055 DEFCOLWIDTH [MS-XLS 2.4.89]: the default column width in characters (8 unless set).</summary>
internal class DefColWidthRecord : RecordBase2
{
	private ushort width = 8;

	public DefColWidthRecord()
	{
		// 85 is 0x55, the record type named in the summary.
		this.SetRecordType(85);
	}

	/// <summary>
	/// a() and a(ushort) are the getter and setter of the width.
	/// </summary>
	internal ushort a() { return this.width; }
	internal void a(ushort value) { this.width = value; }

	internal override int GetFixedSize()
	{
		return 2;
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		accessor.WriteUInt16(offset, this.width);
		// Two bytes, matching GetFixedSize; ReadFields reads the same word back without checking
		// length.
		this.dataSize = 2;
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		this.width = accessor.ReadUInt16(offset);
	}
}
